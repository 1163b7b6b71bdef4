/*
 * Exposes several read-only lookups as web methods that share one pattern: fetch an
 * AddressBookMaster, create an access object bound to the caller's login string, turn
 * PopulateFieldLabels off, and copy one getter's string result into ReturnValue. Success or
 * failure is reported through the bool return value together with errMsg. Only MxException is
 * turned into an error result, so any other exception leaves the web method.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CustomizationAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success so the try block only has to handle the failure path.
        bool returnValue = true;
        // The out parameter needs a value on every path, so it is null unless the catch block
        // fills it.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddressbookMaster = GetAddressBookMaster();
            Valraria.Data.CustomizationAccess _access = oAddressbookMaster.CreateCustomizationAccess(sLoginString);
            _access.PopulateFieldLabels = false;
            // ReturnValue is ref and is written only after the getter returns, so if the getter
            // throws, the caller gets back the value it passed in.
            ReturnValue = _access.GetQ1EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException err)
        {
            // Copies the exception's detail and message into a new ErrorMessage so the client
            // receives false plus a readable error.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        // True means errMsg is null; false means errMsg holds the details.
        return returnValue;
    }

    [WebMethod]
    public bool CustomizationAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddressbookMaster = GetAddressBookMaster();
            Valraria.Data.CustomizationAccess _access = oAddressbookMaster.CreateCustomizationAccess(sLoginString);
            _access.PopulateFieldLabels = false;
            // Unlike the Q1 lookup, no fiscal year is passed, so the access object works out which
            // quarter comes next.
            ReturnValue = _access.GetNextQuarterEndDate();
        }
        catch (Valraria.Data.MxException err)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }

    [WebMethod]
    public bool UdfAccessGetFieldValue(string sLoginString, int iFieldId, string sParentKey, string sSeparator, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oAddressbookMaster = GetAddressBookMaster();

            Valraria.Data.UdfAccess _access = oAddressbookMaster.CreateUdfAccess(sLoginString);
            _access.PopulateFieldLabels = false;
            // iFieldId, sParentKey and sSeparator go through unchecked, so empty or unknown values
            // are left to UdfAccess.
            ReturnValue = _access.GetFieldValue(iFieldId, sParentKey, sSeparator);
        }
        catch (Valraria.Data.MxException err)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }

    [WebMethod]
    public bool UdfAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddressbookMaster = GetAddressBookMaster();
            // Uses a UdfAccess rather than a CustomizationAccess, even though it is also a
            // quarter-date lookup.
            Valraria.Data.UdfAccess _access = oAddressbookMaster.CreateUdfAccess(sLoginString);
            _access.PopulateFieldLabels = false;
            ReturnValue = _access.GetQ2StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException err)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }

    [WebMethod]
    public bool CSCaseAccessGetSolutionNote(string sLoginString, string sCSCaseKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddressbookMaster = GetAddressBookMaster();
            Valraria.Data.CSCaseAccess _access = oAddressbookMaster.CreateCSCaseAccess(sLoginString);
            _access.PopulateFieldLabels = false;
            // The case key is passed unchanged to CSCaseAccess.
            ReturnValue = _access.GetSolutionNote(sCSCaseKey);
        }
        catch (Valraria.Data.MxException err)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }
}
