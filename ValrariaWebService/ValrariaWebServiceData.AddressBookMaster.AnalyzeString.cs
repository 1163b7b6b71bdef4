/*
 * Exposes address book, document, email, quota, option, task and appointment operations as web
 * methods, and each one wraps a single call on AddressBookMaster or on an object it creates. Most
 * methods follow the same shape: get the master from GetAddressBookMaster, ask it for an access
 * object bound to the caller's login string, switch off PopulateFieldLabels, then make one call.
 * Results come back through ref parameters, and the bool return reports success. An MxException is
 * turned into an ErrorMessage holding its detail and message text, with a false return, while any
 * other exception is not caught here.
 */
using System.Web;
using System.Web.Services;
using System.Collections;
using Valraria.Data;
using System.Web.UI.WebControls;
using System.Web.UI;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

[WebMethod]
public bool DocumentAccessGetCurrentFiscalMonth(
    string sLoginString, 
    ref int ReturnValue, 
    out ErrorMessage errMsg)
{
    // Success is the default and only the MxException handler sets it to false, so callers should
    // check this bool before trusting ReturnValue or errMsg.
    bool ret = true;
    // errMsg is an out parameter, so it must be assigned on every path; null here means no error
    // was recorded.
    errMsg = null;
    
    try
    {
        AddressBookMaster ab = GetAddressBookMaster();
        DocumentAccess obj = ab.CreateDocumentAccess(sLoginString);
        // The flag is set on a fresh access object just before the call, so it affects only this
        // one request.
        obj.PopulateFieldLabels = false;
        // If GetCurrentFiscalMonth throws, ReturnValue keeps whatever the caller passed in,
        // because the ref parameter is assigned only after the call succeeds.
        ReturnValue = obj.GetCurrentFiscalMonth();
    }
    catch(MxException mx)
    {
        ret = false;
        // Only the ErrorDetail and ErrorMessage fields are copied, so the exception object itself
        // never reaches the client.
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool AddressBookMasterAnalyzeString(
    string source, 
    ref string ReturnValue, 
    out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        AddressBookMaster ab = GetAddressBookMaster();
        // No login string is needed, because AnalyzeString is called directly on the master rather
        // than on a per-login access object.
        ReturnValue = ab.AnalyzeString(source);
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool AddressBookMasterInitializeAddressBookAuth(
    string dsnName, 
    string addrBookName, 
    string dbName, 
    string dbServer, 
    string resetUser, 
    string resetPwd, 
    bool isPartialReset, 
    out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        // This is a static call, so unlike the other methods it never calls GetAddressBookMaster,
        // and it produces no value beyond the success flag and errMsg.
        AddressBookMaster.InitializeAddressBookAuth(
            dsnName, 
            addrBookName, 
            dbName, 
            dbServer, 
            resetUser, 
            resetPwd, 
            isPartialReset);
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool AddressBookMasterEmailForgottenCredentials(
    string sContext, 
    string sSubContext, 
    string sAlternateRequiredCategory, 
    string sAddressBookKey, 
    string sLastName, 
    string sLoginId, 
    string sEmailAddress, 
    out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        AddressBookMaster ab = GetAddressBookMaster();
        // All seven strings are passed through unchanged, and this wrapper does no checking of its
        // own.
        ab.EmailForgottenCredentials(
            sContext, 
            sSubContext, 
            sAlternateRequiredCategory, 
            sAddressBookKey, 
            sLastName, 
            sLoginId, 
            sEmailAddress);
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool MxSearchStringGetDateLastWeekCode(ref string ReturnValue, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        // Reads a static property of MxSearchString, so no master or login string is involved.
        ReturnValue = MxSearchString.DateLastWeekCode;
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool EmailAccessReadAbEntryKeyListForEmailAddress(string sLoginString, string Email, ref System.Collections.ArrayList Clients, out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        AddressBookMaster ab = GetAddressBookMaster();
        EmailAccess obj = ab.CreateEmailAccess(sLoginString);
        obj.PopulateFieldLabels = false;
        // The caller's Clients reference is handed on by ref, so whatever
        // ReadAbEntryKeyListForEmailAddress leaves in it is what the client receives.
        obj.ReadAbEntryKeyListForEmailAddress(Email, ref Clients);
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool QuotaAccessGetCurrentFiscalMonth(
    string sLoginString, 
    ref int ReturnValue, 
    out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        AddressBookMaster ab = GetAddressBookMaster();
        QuotaAccess obj = ab.CreateQuotaAccess(sLoginString);
        obj.PopulateFieldLabels = false;
        // Same steps as DocumentAccessGetCurrentFiscalMonth, but through a QuotaAccess object
        // created for the given login string.
        ReturnValue = obj.GetCurrentFiscalMonth();
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool OptionAccessGetQ4EndDate(
    string sLoginString, 
    int fiscalYear, 
    ref string ReturnValue, 
    out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        AddressBookMaster ab = GetAddressBookMaster();
        OptionAccess obj = ab.CreateOptionAccess(sLoginString);
        obj.PopulateFieldLabels = false;
        // fiscalYear is passed through as given, and the end date comes back as a string rather
        // than a DateTime.
        ReturnValue = obj.GetQ4EndDate(fiscalYear);
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool TaskAccessSetLoggingTimeZoneDisplay(
    string sLoginString, 
    string value, 
    out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        AddressBookMaster ab = GetAddressBookMaster();
        TaskAccess obj = ab.CreateTaskAccess(sLoginString);
        obj.PopulateFieldLabels = false;
        // The value is applied through the LoggingTimeZoneDisplay property setter; nothing is
        // returned, so success shows only in the bool and errMsg.
        obj.LoggingTimeZoneDisplay = value;
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}

[WebMethod]
public bool AppointmentAccessReadAppointmentCount(
    string sLoginString, 
    string parentKey, 
    ref int ReturnValue, 
    out ErrorMessage errMsg)
{
    bool ret = true;
    errMsg = null;
    
    try
    {
        AddressBookMaster ab = GetAddressBookMaster();
        AppointmentAccess obj = ab.CreateAppointmentAccess(sLoginString);
        obj.PopulateFieldLabels = false;
        // parentKey selects whose appointments are counted, and the int count is delivered through
        // ReturnValue only when no MxException occurs.
        ReturnValue = obj.ReadAppointmentCount(parentKey);
    }
    catch(MxException mx)
    {
        ret = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = mx.ErrorDetail;
        errMsg.Message = mx.ErrorMessage;
    }

    return ret;
}
}
