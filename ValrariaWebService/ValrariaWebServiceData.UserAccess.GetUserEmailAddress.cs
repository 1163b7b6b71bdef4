/*
 * Exposes two SOAP web methods that each turn a login string into an access object through the
 * address book master, run one lookup and hand the result back in the ref ReturnValue. Both follow
 * the same contract: they return true on success, or false with errMsg filled when an MxException
 * is thrown. Any other exception is left to propagate.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using Valraria.WebService.Utility;
using Valraria.WebService.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region "UserAccess Methods"
    /// <summary>
    /// On failure ReturnValue keeps whatever value the caller passed in, so callers must check the
    /// bool before using it.
    /// </summary>
    [WebMethod()]
    public bool UserAccessGetUserEmailAddress(string sLoginString, string userKey, ref string ReturnValue, out ErrorMessage errMsg)
    { 
        bool bReturn = true;
        // An out parameter must be assigned on every path, and null here tells the caller there is
        // no error.
        errMsg = null;
        try
        {
            AddressBookMaster ceAB = GetAddressBookMaster();
            UserAccess ceCurrent = ceAB.CreateUserAccess(sLoginString);
            ceCurrent.PopulateFieldLabels = false;
            ReturnValue = ceCurrent.GetUserEmailAddress(userKey);
        }
        catch(MxException ce)
        {
            // Only MxException is turned into an ErrorMessage; its detail and message are copied
            // across.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ce.ErrorDetail;
            errMsg.Message = ce.ErrorMessage;
        }
        return bReturn;
    }
    #endregion

    #region "CSCaseAccess Methods"
    /// <summary>
    /// logginUserNow is passed through unchanged as the reference time for the deadline, which
    /// comes back as a string in ReturnValue.
    /// </summary>
    [WebMethod()]
    public bool CSCaseAccessGenerateDeadlineDateByResponseTimePreference(string sLoginString, DateTime logginUserNow, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster ceAB = GetAddressBookMaster();
            CSCaseAccess ceCurrent = ceAB.CreateCSCaseAccess(sLoginString);
            ceCurrent.PopulateFieldLabels = false;
            ReturnValue = ceCurrent.GenerateDeadlineDateByResponseTimePreference(logginUserNow);
        }
        catch (MxException ce)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ce.ErrorDetail;
            errMsg.Message = ce.ErrorMessage;
        }
        return bReturn;
    }
    #endregion
}
