/*
 * Exposes SOAP web methods that each forward one call to a Valraria.Data access object and report
 * the outcome through a boolean result and an ErrorMessage out parameter. All but one of the
 * methods get an AddressBookMaster from GetAddressBookMaster, ask it for an access object bound to
 * the caller's login string, and switch off PopulateFieldLabels. They then make a single call
 * whose result, if any, goes into the ref parameter ReturnValue. MxAbAccessGetQ3StartDate instead
 * constructs MxAbAccess directly and takes no login string. The methods keep no state of their
 * own, and each request builds a fresh access object.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Every method in this class follows one contract: it returns true on success, and on failure
    /// it returns false and fills errMsg. Only Valraria.Data.MxException is turned into that
    /// result; any other exception leaves the method and reaches the client as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // _return starts true and is cleared only in the catch block, so any path that reaches the
        // return without an MxException reports success.
        System.Boolean _return = true;
        // An out parameter must be assigned before any return, so it is set to null up front, and
        // it stays null whenever the call succeeds.
        errMsg = null;

        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            // sLoginString is handed to the factory unchanged, and this method does no checking of
            // its own on it.
            TeamAccess oObject = oMaster.CreateTeamAccess(sLoginString);
            // The flag is set before the data call, so that call runs with field label population
            // turned off.
            oObject.PopulateFieldLabels=false;
            // ReturnValue is assigned only after the call completes, so if the call throws, the
            // caller's original value is left in place.
            ReturnValue = oObject.GetThisQuarterEndDate();
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            // A fresh ErrorMessage is built from two fields of the exception, so the client
            // receives only Detail and Message and not the exception itself.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }


    /// <summary>
    /// Two booleans come back: the method result says whether the call completed, and ReturnValue
    /// carries the disabled-user answer from UserAccess.
    /// </summary>
    [WebMethod]
    public bool UserAccessIsDisabledUser(string sLoginString, string userKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        System.Boolean _return = true;
        errMsg = null;

        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            UserAccess oObject = oMaster.CreateUserAccess(sLoginString);
            oObject.PopulateFieldLabels=false;
            // If the call throws, ReturnValue keeps whatever the client sent in, so it should be
            // read only when the method returns true.
            ReturnValue = oObject.IsDisabledUser(userKey);
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }


    [WebMethod]
    public bool RightAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        System.Boolean _return = true;
        errMsg = null;

        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            RightAccess oObject = oMaster.CreateRightAccess(sLoginString);
            oObject.PopulateFieldLabels=false;
            ReturnValue = oObject.GetLastQuarterStartDate();
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }


    [WebMethod]
    public bool DocumentAccessSetData(string sLoginString, string sKey, string sFilename, byte[] pArray, out ErrorMessage errMsg)
    {
        System.Boolean _return = true;
        errMsg = null;

        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            DocumentAccess oObject = oMaster.CreateDocumentAccess(sLoginString);
            oObject.PopulateFieldLabels=false;
            // SetData returns nothing, so success is reported only through the boolean result, and
            // sKey, sFilename and pArray are forwarded unchanged.
            oObject.SetData(sKey, sFilename, pArray);
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }


    [WebMethod]
    public bool SearchCatalogAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        System.Boolean _return = true;
        errMsg = null;

        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            SearchCatalogAccess oObject = oMaster.CreateSearchCatalogAccess(sLoginString);
            oObject.PopulateFieldLabels=false;
            // fiscalYear is passed through as given, and this method applies no range check to it.
            ReturnValue = oObject.GetQ1StartDate(fiscalYear);
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }


    [WebMethod]
    public bool EmailAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        System.Boolean _return = true;
        errMsg = null;

        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            EmailAccess oObject = oMaster.CreateEmailAccess(sLoginString);
            oObject.PopulateFieldLabels=false;
            // The culture string is forwarded as given, and there is no output besides the flag
            // and errMsg.
            oObject.SetObjectCulture(sCultureString);
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }


    [WebMethod]
    public bool MxAbAccessGetQ3StartDate(int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        System.Boolean _return = true;
        errMsg = null;

        try
        {
            MxAbAccess oObject = null;
            // MxAbAccess is created with new and no login string, unlike the other methods, which
            // go through the AddressBookMaster factory.
            oObject = new MxAbAccess();
            oObject.PopulateFieldLabels=false;
            ReturnValue = oObject.GetQ3StartDate(fiscalYear);
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }


    [WebMethod]
    public bool CustomAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        System.Boolean _return = true;
        errMsg = null;

        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            CustomAccess oObject = oMaster.CreateCustomAccess(sLoginString);
            oObject.PopulateFieldLabels=false;
            // This mirrors TeamAccessGetThisQuarterEndDate but calls the method on a CustomAccess
            // object instead of a TeamAccess one.
            ReturnValue = oObject.GetThisQuarterEndDate();
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }


    [WebMethod]
    public bool TeamAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        System.Boolean _return = true;
        errMsg = null;

        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            TeamAccess oObject = oMaster.CreateTeamAccess(sLoginString);
            oObject.PopulateFieldLabels=false;
            // This follows the same shape as the Q1 lookup above, but asks a TeamAccess object for
            // the second quarter of the given fiscal year.
            ReturnValue = oObject.GetQ2StartDate(fiscalYear);
        }
        catch(Valraria.Data.MxException ex)
        {
            _return = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return _return;
    }
}
