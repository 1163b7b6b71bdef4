/*
 * Exposes a set of data operations as web methods that all follow one pattern. Each call gets the
 * address book master, creates a fresh access object for the caller's login string, turns off
 * field-label population, and runs a single operation on it. Any result comes back through a ref
 * string. Success is the bool return, and errMsg stays null on success. Only MxException is turned
 * into an ErrorMessage; other exceptions leave the method unhandled. Nothing is shared between
 * calls in this file apart from whatever GetAddressBookMaster supplies.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Runtime.Serialization.Json;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the logged-in user key for the given login string through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success and becomes false only in the MxException handler, so a false return
        // always comes with a non-null errMsg.
        bool ret = true;
        // An out parameter must be assigned on every path; null here is how callers tell that no
        // error occurred.
        errMsg = null;
        try
        {
			AddressBookMaster abMaster = GetAddressBookMaster();
            CampaignAccountAccess access = abMaster.CreateCampaignAccountAccess(sLoginString);
            // Set before the operation runs, so this call works without field labels.
            access.PopulateFieldLabels = false;
            // If the call throws, this assignment is skipped and ReturnValue keeps whatever value
            // the caller passed in.
            ReturnValue = access.GetLoggedInUserKey();
        }
        catch (MxException e)
        {
            // Only MxException reaches this handler; its detail and message are copied into a new
            // ErrorMessage for the caller.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Forwards the source and target arguments unchanged to UpdateTasks, which returns nothing, so
    /// the bool result is the only outcome reported.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUpdateTasks(string sLoginString, string sourceKey, string targetKey, string targetId, int targetNumber, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
			AddressBookMaster abMaster = GetAddressBookMaster();
            AbEntryAccess access = abMaster.CreateAbEntryAccess(sLoginString);
            access.PopulateFieldLabels = false;
            access.UpdateTasks(sourceKey, targetKey, targetId, targetNumber);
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
    /// Returns the start date of this quarter as a string.
    /// </summary>
    [WebMethod]
    public bool AddressAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
			AddressBookMaster abMaster = GetAddressBookMaster();
            AddressAccess access = abMaster.CreateAddressAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetThisQuarterStartDate();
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
    /// Looks up the alternate ID of the UDF definition identified by udfDefinitionKey.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadUdfDefinitionAlternateID(string sLoginString, string udfDefinitionKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
			AddressBookMaster abMaster = GetAddressBookMaster();
            UdfAccess access = abMaster.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.ReadUdfDefinitionAlternateID(udfDefinitionKey);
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
    /// Returns the end date of the last quarter as a string.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
			AddressBookMaster abMaster = GetAddressBookMaster();
            CompanyLibAccess access = abMaster.CreateCompanyLibAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetLastQuarterEndDate();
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
    /// Passes fiscalYear straight through with no range check here, so any validation is left to
    /// GetQ2StartDate.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
			AddressBookMaster abMaster = GetAddressBookMaster();
            OptionAccess access = abMaster.CreateOptionAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ2StartDate(fiscalYear);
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
    /// Applies the culture string to a new TaskAccess object and returns only success or failure.
    /// </summary>
    [WebMethod]
    public bool TaskAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
			AddressBookMaster abMaster = GetAddressBookMaster();
            TaskAccess access = abMaster.CreateTaskAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The access object lives in a local variable, and this method does not store it or
            // use it after this call.
            access.SetObjectCulture(sCultureString);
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
}
