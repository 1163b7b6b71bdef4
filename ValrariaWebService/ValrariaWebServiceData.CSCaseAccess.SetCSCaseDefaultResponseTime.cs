/*
 * Wraps several Valraria.Data access calls as web methods that share one shape: get the
 * AddressBookMaster, build an access object from the caller's login string, turn off
 * PopulateFieldLabels, make one call, and pass its result back through a ref parameter. Each
 * method returns true on success. Only MxException is caught; it becomes an ErrorMessage and a
 * false result, and any other exception type leaves the method uncaught.
 * UserAccessGetUserPermissionRights also copies each returned right into the web-layer Right
 * types, choosing the type by the item's exact runtime type.
 */
using System.Web;
using System.Web.Services;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.SessionState;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using Valraria.Data;

/// <summary>
/// This class is part of the Valraria Data Interface.  it is responsible for 
/// exposing the Valraria API to Web Service calls  
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// iTime and sUnit go to the access object unchanged, so any check of their range or unit text
    /// happens there and only shows up here as an MxException.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessSetCSCaseDefaultResponseTime(string sLoginString, int iTime, string sUnit, out ErrorMessage errMsg)
    {
        // bResult stays true unless the catch block runs, so the returned flag tells whether every
        // step in the try finished.
        bool bResult = true;
        // An out parameter must be assigned on every path, so errMsg is set to null here and
        // replaced only when an MxException is caught.
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            CSCaseAccess cSCaseAccess;
            addressBookMaster = GetAddressBookMaster();
            // A new access object is made from the login string on every call and is not kept
            // between requests.
            cSCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            // Every method in this class that builds an access object sets this flag to false
            // before its single data call.
            cSCaseAccess.PopulateFieldLabels = false;
            cSCaseAccess.SetCSCaseDefaultResponseTime(iTime, sUnit);
        }
        catch (MxException ex)
        {
            bResult = false;
            // Only the exception's ErrorDetail and ErrorMessage are copied, so the caller gets
            // those two texts and no stack trace.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// ReturnValue is ref rather than out, so if the download call throws, the caller's original
    /// value comes back unchanged with a false result.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessDownloadMessageBodyEmbeddedFile(string sLoginString, string id, string path, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            CampaignAccess campaignAccess;
            addressBookMaster = GetAddressBookMaster();
            campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;
            // The assignment happens only after the call returns, so a failed call never leaves a
            // partial value in ReturnValue.
            ReturnValue = campaignAccess.DownloadMessageBodyEmbeddedFile(id, path);
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// The date comes back as a string in whatever format the access object produces; this method
    /// does not parse or reformat it.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            CampaignAccountAccess campaignAccountAccess;
            addressBookMaster = GetAddressBookMaster();
            campaignAccountAccess = addressBookMaster.CreateCampaignAccountAccess(sLoginString);
            campaignAccountAccess.PopulateFieldLabels = false;
            ReturnValue = campaignAccountAccess.GetThisQuarterEndDate();
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// Reads one key from the UDF access object and returns it as a string, or leaves ReturnValue
    /// as passed when an MxException occurs.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            UdfAccess udfAccess;
            addressBookMaster = GetAddressBookMaster();
            udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            udfAccess.PopulateFieldLabels = false;
            ReturnValue = udfAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// month is ref, so the caller's value is read on the way in and written back on success.
    /// </summary>
    [WebMethod]
    public bool TaskAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            TaskAccess taskAccess;
            addressBookMaster = GetAddressBookMaster();
            taskAccess = addressBookMaster.CreateTaskAccess(sLoginString);
            taskAccess.PopulateFieldLabels = false;
            // The web-layer month is converted to the Valraria.Data type by an explicit cast
            // before the call.
            Valraria.Data.FiscalYearStartMonth enMonth = (Valraria.Data.FiscalYearStartMonth) month;
            ReturnValue = taskAccess.GetMonthName(enMonth);
            // enMonth is passed to GetMonthName without ref, so this variable still holds the
            // value set above; casting it back returns the caller's month as converted in and out.
            month = (FiscalYearStartMonth) enMonth;
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// Follows the same steps as the campaign account quarter-end method, but builds a NoteAccess
    /// from the login string instead.
    /// </summary>
    [WebMethod]
    public bool NoteAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            NoteAccess noteAccess;
            addressBookMaster = GetAddressBookMaster();
            noteAccess = addressBookMaster.CreateNoteAccess(sLoginString);
            noteAccess.PopulateFieldLabels = false;
            ReturnValue = noteAccess.GetThisQuarterEndDate();
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// Converts the Valraria.Data RightList into web-layer Right objects one by one, so the
    /// response contains only the fields copied below.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetUserPermissionRights(string sLoginString, string userKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            UserAccess userAccess;
            addressBookMaster = GetAddressBookMaster();
            userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            Valraria.Data.RightList lReturnVal = userAccess.GetUserPermissionRights(userKey);
            
            // The array has the list's length, so an empty list yields a zero-length array rather
            // than null.
            ReturnValue = new Right[lReturnVal.Count];
            
            for (int i = 0; i < lReturnVal.Count; i++)
            {
                // Null entries stay null at the same index, which keeps positions aligned with the
                // source list.
                if (lReturnVal[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (lReturnVal[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The check compares exact runtime types, so a subclass of SecurityPermissions
                    // does not match here and falls through to the plain Right branch; this branch
                    // copies the four access flags plus RightCode, OwnerAddressBook and Key.
                    ReturnValue[i] = new SecurityPermissions();
                    ((ReturnValue[i] as SecurityPermissions).Delete) = ((lReturnVal[i] as Valraria.Data.SecurityPermissions).Delete);
                    ((ReturnValue[i] as SecurityPermissions).Modify) = ((lReturnVal[i] as Valraria.Data.SecurityPermissions).Modify);
                    ((ReturnValue[i] as SecurityPermissions).Insert) = ((lReturnVal[i] as Valraria.Data.SecurityPermissions).Insert);
                    ((ReturnValue[i] as SecurityPermissions).Read) = ((lReturnVal[i] as Valraria.Data.SecurityPermissions).Read);
                    ((ReturnValue[i] as SecurityPermissions).RightCode) = ((lReturnVal[i] as Valraria.Data.SecurityPermissions).RightCode);
                    ((ReturnValue[i] as SecurityPermissions).OwnerAddressBook) = ((lReturnVal[i] as Valraria.Data.SecurityPermissions).OwnerAddressBook);
                    ((ReturnValue[i] as SecurityPermissions).Key) = ((lReturnVal[i] as Valraria.Data.SecurityPermissions).Key);
                }
                else if (lReturnVal[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // SecurityPrinting has a single Access value instead of four flags; it is
                    // copied along with RightCode, OwnerAddressBook and Key.
                    ReturnValue[i] = new SecurityPrinting();
                    ((ReturnValue[i] as SecurityPrinting).Access) = ((lReturnVal[i] as Valraria.Data.SecurityPrinting).Access);
                    ((ReturnValue[i] as SecurityPrinting).RightCode) = ((lReturnVal[i] as Valraria.Data.SecurityPrinting).RightCode);
                    ((ReturnValue[i] as SecurityPrinting).OwnerAddressBook) = ((lReturnVal[i] as Valraria.Data.SecurityPrinting).OwnerAddressBook);
                    ((ReturnValue[i] as SecurityPrinting).Key) = ((lReturnVal[i] as Valraria.Data.SecurityPrinting).Key);
                }
                else if (lReturnVal[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // SecurityRole is copied with the same four fields as SecurityPrinting.
                    ReturnValue[i] = new SecurityRole();
                    ((ReturnValue[i] as SecurityRole).Access) = ((lReturnVal[i] as Valraria.Data.SecurityRole).Access);
                    ((ReturnValue[i] as SecurityRole).RightCode) = ((lReturnVal[i] as Valraria.Data.SecurityRole).RightCode);
                    ((ReturnValue[i] as SecurityRole).OwnerAddressBook) = ((lReturnVal[i] as Valraria.Data.SecurityRole).OwnerAddressBook);
                    ((ReturnValue[i] as SecurityRole).Key) = ((lReturnVal[i] as Valraria.Data.SecurityRole).Key);
                }
                else if (lReturnVal[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    // SecurityPrivilege is copied with the same four fields as SecurityPrinting
                    // and SecurityRole.
                    ReturnValue[i] = new SecurityPrivilege();
                    ((ReturnValue[i] as SecurityPrivilege).Access) = ((lReturnVal[i] as Valraria.Data.SecurityPrivilege).Access);
                    ((ReturnValue[i] as SecurityPrivilege).RightCode) = ((lReturnVal[i] as Valraria.Data.SecurityPrivilege).RightCode);
                    ((ReturnValue[i] as SecurityPrivilege).OwnerAddressBook) = ((lReturnVal[i] as Valraria.Data.SecurityPrivilege).OwnerAddressBook);
                    ((ReturnValue[i] as SecurityPrivilege).Key) = ((lReturnVal[i] as Valraria.Data.SecurityPrivilege).Key);
                }
                else
                {
                    // Any item whose exact type matched none of the four branches, including
                    // subclasses of them, becomes a base Right carrying only OwnerAddressBook and
                    // Key.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].OwnerAddressBook = (lReturnVal[i].OwnerAddressBook);
                    ReturnValue[i].Key = (lReturnVal[i].Key);
                }
            }
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// Takes no login string and creates no access object; the answer comes straight from the
    /// AddressBookMaster.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterGetCurrentRequiresAuthentication(ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            addressBookMaster = GetAddressBookMaster();
            // ReturnValue is a ref bool, so on an MxException the caller's value is returned
            // unchanged with a false result.
            ReturnValue = addressBookMaster.GetCurrentRequiresAuthentication();
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }

    /// <summary>
    /// Returns the next quarter's end date as a string through ReturnValue, using a
    /// CompanyLibAccess built from the login string.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster;
            CompanyLibAccess companyLibAccess;
            addressBookMaster = GetAddressBookMaster();
            companyLibAccess = addressBookMaster.CreateCompanyLibAccess(sLoginString);
            companyLibAccess.PopulateFieldLabels = false;
            ReturnValue = companyLibAccess.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bResult;
    }
}
