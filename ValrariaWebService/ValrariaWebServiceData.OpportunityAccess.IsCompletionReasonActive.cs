/*
 * Exposes several data-layer calls as SOAP web methods that share one shape: fetch the
 * AddressBookMaster, create the matching access object from the caller's login string, turn off
 * field-label population, make one call and hand its result back through the ref parameter.
 * Success is reported by the bool return value. When the data layer throws MxException, the method
 * returns false and fills errMsg with that exception's detail and message. Exceptions of any other
 * type are not caught here and leave the method.
 */
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : WebService {

	#region OpportunityAccess methods
    [WebMethod]
    public bool OpportunityAccessIsCompletionReasonActive(string sLoginString, string ReasonKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        
        // success starts true and is cleared only in the catch, so the method returns false
        // exactly when an MxException was thrown.
        bool success = true;
        // errMsg stays null on success, so callers get an ErrorMessage object only after a
        // failure.
        errMsg = null;
        try
        {
			AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
			// A fresh access object is requested on every call, built from the login string the
			// caller supplied.
			var access = AddressBookMaster1.CreateOpportunityAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// If IsCompletionReasonActive throws, this assignment never runs and ReturnValue keeps
			// whatever value the caller passed in.
			ReturnValue = access.IsCompletionReasonActive(ReasonKey);
        }
        catch (MxException ex)
        {
            success = false;
            // The error object is created only here, copying ErrorDetail into Detail and
            // ErrorMessage into Message.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
	#endregion

	#region ArticleAccess methods
    [WebMethod]
    public bool ArticleAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        
        bool success = true;
        errMsg = null;
        try
        {
			AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
			var access = AddressBookMaster1.CreateArticleAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The read result is held in a local and reaches ReturnValue only after the read has
			// returned without throwing.
			var tmpReturnValue = access.ReadFiscalYearStartMonth();
			ReturnValue =	FiscalYearStartMonth.January;
			ReturnValue = tmpReturnValue;
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
	#endregion

	#region AbEntryAccess methods
    [WebMethod]
    public bool AbEntryAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        
        bool success = true;
        errMsg = null;
        try
        {
			AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
			var access = AddressBookMaster1.CreateAbEntryAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The prefix for sCurrencyKey is stored as returned, with no check of its value here.
			ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
	#endregion

	#region TeamAccess methods
    [WebMethod]
    public bool TeamAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        
        bool success = true;
        errMsg = null;
        try
        {
			AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
			var access = AddressBookMaster1.CreateTeamAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The user key comes from the access object built for sLoginString; no other argument
			// is involved.
			ReturnValue = access.GetLoggedInUserKey();
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
	#endregion

	#region CustomizationAccess methods
    [WebMethod]
    public bool CustomizationAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        
        bool success = true;
        errMsg = null;
        try
        {
			AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
			var access = AddressBookMaster1.CreateCustomizationAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// Same sequence as the ArticleAccess read, but the month comes from the customization
			// access object.
			var tmpReturnValue = access.ReadFiscalYearStartMonth();
			ReturnValue =	FiscalYearStartMonth.January;
			ReturnValue = tmpReturnValue;
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
	#endregion

	#region CSCaseAccess methods
    [WebMethod]
    public bool CSCaseAccessGetSearchMetricValue(string sLoginString, string metricID, string savedSearchToUse, string function, string primaryField, string groupBy, string sortBy, int sortOrder, ref string ReturnValue, out ErrorMessage errMsg)
    {
        
        bool success = true;
        errMsg = null;
        try
        {
			AddressBookMaster AddressBookMaster1 = GetAddressBookMaster();
			var access = AddressBookMaster1.CreateCSCaseAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// All seven search arguments are passed through unchanged and in order, so any
			// validation of metricID, function or sortOrder happens inside GetSearchMetricValue.
			ReturnValue = access.GetSearchMetricValue(metricID, savedSearchToUse, function, primaryField, groupBy, sortBy, sortOrder);
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // A false result means ReturnValue was not updated, because the assignment above it did
        // not complete.
        return success;
    }
	#endregion

}
