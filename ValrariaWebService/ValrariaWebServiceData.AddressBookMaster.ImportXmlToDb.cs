using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.SessionState;
using System.Data.SqlClient;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	
	 ///  <summary>
	 ///  This is the wrapper of MxAbAccess function: GetLoggedInUserKey.
	 ///  </summary>
	 ///  <param name = "sLoginString">Login String.</param>
	 ///  <param name = "ReturnValue">Returned value of function: GetLoggedInUserKey.</param>
	 /// <param name = "errMsg">
	 /// errMsg.Detail: An internal error message. You might not want to show this error message to the user.
	 /// errMsg.Message: The error message that you want to show to the user.
	 /// </param>
	 /// <returns>
	 /// "true" indicates success, "false" indicates failure.
	 /// </returns>
    [WebMethod]
    public bool DetailFieldAccessGetLoggedInUserKey(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg
        )
    {
        // result starts true and changes only in the catch block, so a false return always comes
        // with a non-null errMsg.
        bool result = true;
        // errMsg is an out parameter, so it must be assigned on every path before any call can
        // throw. It stays null on success and is only filled in the catch block.
        errMsg = null;
        try
        {
            // A master is fetched for every request. Nothing from it is kept between calls.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DetailFieldAccess _obj;
            // The access object is bound to the login string. A bad login surfaces as an
            // MxException, either here or in the call below.
            _obj = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            // Field labels are turned off before the call because this method returns only the
            // user key and no labels.
            _obj.PopulateFieldLabels = false;
            // ReturnValue is assigned only after the call returns. On failure the caller keeps the
            // value it sent in by ref.
            ReturnValue = _obj.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

	
	 ///  <summary>
	 ///  This is the wrapper of MxAbAccess function: GetQ3StartDate.
	 ///  </summary>
	 ///  <param name = "sLoginString">Login String.</param>
	 ///  <param name = "fiscalYear">fiscalYear value.</param>
	 ///  <param name = "ReturnValue">Returned value of function: GetQ3StartDate.</param>
	 /// <param name = "errMsg">
	 /// errMsg.Detail: An internal error message. You might not want to show this error message to the user.
	 /// errMsg.Message: The error message that you want to show to the user.
	 /// </param>
	 /// <returns>
	 /// "true" indicates success, "false" indicates failure.
	 /// </returns>
    [WebMethod]
    public bool CSCaseAccessGetQ3StartDate(
        string sLoginString,
        int fiscalYear,
        ref string ReturnValue,
        out ErrorMessage errMsg
        )
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CSCaseAccess _obj;
            _obj = addressBookMaster.CreateCSCaseAccess(sLoginString);
            // Labels are turned off as in the other wrappers; only a date string comes back.
            _obj.PopulateFieldLabels = false;
            // fiscalYear goes to the library as is. This wrapper does not check its range. A year
            // the library rejects comes back as false with errMsg set.
            ReturnValue = _obj.GetQ3StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            // On failure ReturnValue keeps the caller's value, because the assignment above never
            // ran.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

	
	 ///  <summary>
	 ///  This is the wrapper of AddressBookMaster function: ImportXmlToDb.
	 ///  </summary>
	 ///  <param name = "customizationId">customizationId value.</param>
	 ///  <param name = "xmlString">xmlString value.</param>
	 ///  <param name = "action">action value returned from function.</param>
	 ///  <param name = "loginString">Login String.</param>
	 /// <param name = "errMsg">
	 /// errMsg.Detail: An internal error message. You might not want to show this error message to the user.
	 /// errMsg.Message: The error message that you want to show to the user.
	 /// </param>
	 /// <returns>
	 /// "true" indicates success, "false" indicates failure.
	 /// </returns>
    [WebMethod]
    public bool AddressBookMasterImportXmlToDb(
        ref int customizationId,
        string xmlString,
        ref Valraria.Data.CustomizationAction action,
        string loginString,
        out ErrorMessage errMsg
        )
    {
        bool result = true;
        errMsg = null;
        try
        {
            // Only MxException is caught in every method here; any other exception escapes and
            // reaches the client as a SOAP fault instead of a false return with errMsg filled.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // ImportXmlToDb receives this copy without ref, so the copy-back below can never give
            // action a different value from the one the caller sent. Whatever the call changes
            // inside the object, if anything, is what comes back.
            Valraria.Data.CustomizationAction _action = action;
            // customizationId is passed straight through by ref. If the call throws, the caller
            // gets back whatever value it held at that point.
            addressBookMaster.ImportXmlToDb(ref customizationId, xmlString, _action, loginString);
            action = _action;
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

	
	 ///  <summary>
	 ///  This is the wrapper of MxAbAccess function: GetQ4EndDate.
	 ///  </summary>
	 ///  <param name = "sLoginString">Login String.</param>
	 ///  <param name = "fiscalYear">fiscalYear value.</param>
	 ///  <param name = "ReturnValue">Returned value of function: GetQ4EndDate.</param>
	 /// <param name = "errMsg">
	 /// errMsg.Detail: An internal error message. You might not want to show this error message to the user.
	 /// errMsg.Message: The error message that you want to show to the user.
	 /// </param>
	 /// <returns>
	 /// "true" indicates success, "false" indicates failure.
	 /// </returns>
    [WebMethod]
    public bool DocumentAccessGetQ4EndDate(
        string sLoginString,
        int fiscalYear,
        ref string ReturnValue,
        out ErrorMessage errMsg
        )
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DocumentAccess _obj;
            _obj = addressBookMaster.CreateDocumentAccess(sLoginString);
            // Labels are not needed for a date result.
            _obj.PopulateFieldLabels = false;
            // As with Q3, fiscalYear is not checked here, and ReturnValue changes only when the
            // call succeeds.
            ReturnValue = _obj.GetQ4EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

	
	 ///  <summary>
	 ///  This is the wrapper of MxAbAccess function: ReadCorporateCurrencyKey.
	 ///  </summary>
	 ///  <param name = "sLoginString">Login String.</param>
	 ///  <param name = "ReturnValue">Returned value of function: ReadCorporateCurrencyKey.</param>
	 /// <param name = "errMsg">
	 /// errMsg.Detail: An internal error message. You might not want to show this error message to the user.
	 /// errMsg.Message: The error message that you want to show to the user.
	 /// </param>
	 /// <returns>
	 /// "true" indicates success, "false" indicates failure.
	 /// </returns>
    [WebMethod]
    public bool ColumnSetupAccessReadCorporateCurrencyKey(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg
        )
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ColumnSetupAccess _obj;
            _obj = addressBookMaster.CreateColumnSetupAccess(sLoginString);
            // Labels are not needed; only the currency key is returned.
            _obj.PopulateFieldLabels = false;
            // On an MxException this assignment is skipped, so the caller's ReturnValue is left
            // unchanged.
            ReturnValue = _obj.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

	
	 ///  <summary>
	 ///  This is the wrapper of OptionAccess function: UdfSetupTableItemKeyToInt.
	 ///  </summary>
	 ///  <param name = "sLoginString">Login String.</param>
	 ///  <param name = "sUdfSetupTableItemKey">sUdfSetupTableItemKey value.</param>
	 ///  <param name = "ReturnValue">Returned value of function: UdfSetupTableItemKeyToInt.</param>
	 /// <param name = "errMsg">
	 /// errMsg.Detail: An internal error message. You might not want to show this error message to the user.
	 /// errMsg.Message: The error message that you want to show to the user.
	 /// </param>
	 /// <returns>
	 /// "true" indicates success, "false" indicates failure.
	 /// </returns>
    [WebMethod]
    public bool OptionAccessUdfSetupTableItemKeyToInt(
        string sLoginString,
        string sUdfSetupTableItemKey,
        ref int ReturnValue,
        out ErrorMessage errMsg
        )
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OptionAccess _obj;
            _obj = addressBookMaster.CreateOptionAccess(sLoginString);
            // Labels are not needed for a key-to-number conversion.
            _obj.PopulateFieldLabels = false;
            // The key string is passed as is, with no null or format check in this wrapper. A key
            // the library cannot convert is reported as false with errMsg, not as a default
            // number. ReturnValue then keeps the caller's int.
            ReturnValue = _obj.UdfSetupTableItemKeyToInt(sUdfSetupTableItemKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

	
	 ///  <summary>
	 ///  This is the wrapper of MxAbAccess function: GetLoggedInUserKey.
	 ///  </summary>
	 ///  <param name = "sLoginString">Login String.</param>
	 ///  <param name = "ReturnValue">Returned value of function: GetLoggedInUserKey.</param>
	 /// <param name = "errMsg">
	 /// errMsg.Detail: An internal error message. You might not want to show this error message to the user.
	 /// errMsg.Message: The error message that you want to show to the user.
	 /// </param>
	 /// <returns>
	 /// "true" indicates success, "false" indicates failure.
	 /// </returns>
    [WebMethod]
    public bool CustomizationAccessGetLoggedInUserKey(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg
        )
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CustomizationAccess _obj;
            // This method returns the same kind of value as DetailFieldAccessGetLoggedInUserKey
            // but goes through a customization access object. Both wrappers follow the same
            // success and failure rules.
            _obj = addressBookMaster.CreateCustomizationAccess(sLoginString);
            // Labels are turned off before the call, as in the other wrappers.
            _obj.PopulateFieldLabels = false;
            ReturnValue = _obj.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            // The detail and the message are copied separately. Detail is meant for internal use,
            // and Message is the text intended for the user.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

	
	 ///  <summary>
	 ///  This is the wrapper of MxAbAccess function: GetThisQuarterEndDate.
	 ///  </summary>
	 ///  <param name = "sLoginString">Login String.</param>
	 ///  <param name = "ReturnValue">Returned value of function: GetThisQuarterEndDate.</param>
	 /// <param name = "errMsg">
	 /// errMsg.Detail: An internal error message. You might not want to show this error message to the user.
	 /// errMsg.Message: The error message that you want to show to the user.
	 /// </param>
	 /// <returns>
	 /// "true" indicates success, "false" indicates failure.
	 /// </returns>
    [WebMethod]
    public bool AppointmentAccessGetThisQuarterEndDate(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg
        )
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AppointmentAccess _obj;
            // The quarter is taken from the library's notion of the current date, so two calls can
            // return different values across a quarter boundary.
            _obj = addressBookMaster.CreateAppointmentAccess(sLoginString);
            _obj.PopulateFieldLabels = false;
            // ReturnValue changes only when this call returns normally.
            ReturnValue = _obj.GetThisQuarterEndDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }
}
