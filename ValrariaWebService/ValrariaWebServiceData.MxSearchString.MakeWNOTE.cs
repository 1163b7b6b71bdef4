/*
 * Exposes backend operations as SOAP web methods that share one wrapper pattern. Each method
 * except the first gets an AddressBookMaster, creates an access object for the caller's login
 * string, sets PopulateFieldLabels to false and then calls a single operation on it. Results come
 * back through a ref ReturnValue parameter. The bool return value and the out ErrorMessage report
 * success or failure. Only MxException is turned into an error result, and no state is kept
 * between calls.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Static Wrappers Methods
    /// <summary>
    /// Unlike the other wrappers, this one calls a static method directly, with no login string and
    /// no access object, and passes all eight strings through unchanged.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeWNOTE(string sNoteText, string sStartDate, string sEndDate, string sTypes, string sCreator, string sOwner, string sCategory, string sMode, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		// errMsg is an out parameter, so it must be assigned on every path; null here means no
		// error occurred.
		errMsg = null;

		try{
			// ReturnValue is assigned only if the call returns normally. On an MxException it
			// keeps whatever value the client sent in.
			ReturnValue=MxSearchString.MakeWNOTE(sNoteText,sStartDate,sEndDate,sTypes,sCreator,sOwner,sCategory,sMode);
		}catch(MxException e){
			// Only MxException is caught. Any other exception propagates out of the web method
			// instead of producing a false result.
			success = false;
			// The exception's detail and message are copied into an ErrorMessage, which is the
			// form the client receives.
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}

    [WebMethod]
    public bool ColumnSetupAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
		bool success = true;
		errMsg = null;

		try{
            // A new master and access object are created on every request, so nothing carries over
            // from one call to the next.
            AddressBookMaster abMaster = GetAddressBookMaster();
            ColumnSetupAccess current = abMaster.CreateColumnSetupAccess(sLoginString);
			// Every wrapper here sets this flag to false before it runs its operation.
			current.PopulateFieldLabels = false;
			// The fiscal year is passed through unchanged, and the result comes back as a string
			// rather than a DateTime.
			ReturnValue = current.GetQ1StartDate(fiscalYear);
		}catch(MxException me){
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = me.ErrorDetail;
			errMsg.Message = me.ErrorMessage;    
		}
        return success;
    }

    [WebMethod]
    public bool AppointmentAccessSnoozeAlarms(string sLoginString, System.Collections.ArrayList appointmentKeyList, DateTime snoozeUntil, out ErrorMessage errMsg)
    {
		bool success = true;
		errMsg = null;

		try{
            AddressBookMaster abMaster = GetAddressBookMaster();
            AppointmentAccess current = abMaster.CreateAppointmentAccess(sLoginString);
			current.PopulateFieldLabels = false;
			// SnoozeAlarms returns nothing, so the bool result is the only sign that the call
			// succeeded.
			current.SnoozeAlarms(appointmentKeyList, snoozeUntil);
		}catch(MxException me){
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = me.ErrorDetail;
			errMsg.Message = me.ErrorMessage;    
		}
        return success;
    }

    [WebMethod]
    public bool SearchCatalogAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
		bool success = true;
		errMsg = null;

		try{
            AddressBookMaster abMaster = GetAddressBookMaster();
            SearchCatalogAccess current = abMaster.CreateSearchCatalogAccess(sLoginString);
			current.PopulateFieldLabels = false;
			ReturnValue = current.ReadCorporateCurrencyKey();
		}catch(MxException me){
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = me.ErrorDetail;
			errMsg.Message = me.ErrorMessage;    
		}
        return success;
    }

    [WebMethod]
    public bool CustomizationAccessClearCustomizationStr(string sLoginString, int customizationId, out ErrorMessage errMsg)
    {
		bool success = true;
		errMsg = null;

		try{
            AddressBookMaster abMaster = GetAddressBookMaster();
            CustomizationAccess current = abMaster.CreateCustomizationAccess(sLoginString);
			current.PopulateFieldLabels = false;
			// This call also returns nothing, and any failure shows up only as the false result
			// with errMsg filled in.
			current.ClearCustomizationStr(customizationId);
		}catch(MxException me){
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = me.ErrorDetail;
			errMsg.Message = me.ErrorMessage;    
		}
        return success;
    }

    [WebMethod]
    public bool CSCaseAccessIsUserNotificationTemplateDefinedForCSCaseResolve(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
		bool success = true;
		errMsg = null;

		try{
            AddressBookMaster abMaster = GetAddressBookMaster();
            CSCaseAccess current = abMaster.CreateCSCaseAccess(sLoginString);
			current.PopulateFieldLabels = false;
			// On failure, this bool ReturnValue stays at the value the caller supplied, so clients
			// should check the method's result first.
			ReturnValue = current.IsUserNotificationTemplateDefinedForCSCaseResolve();
		}catch(MxException me){
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = me.ErrorDetail;
			errMsg.Message = me.ErrorMessage;    
		}
        return success;
    }

    [WebMethod]
    public bool ColumnSetupAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
		bool success = true;
		errMsg = null;

		try{
            AddressBookMaster abMaster = GetAddressBookMaster();
            ColumnSetupAccess current = abMaster.CreateColumnSetupAccess(sLoginString);
			current.PopulateFieldLabels = false;
			ReturnValue = current.GetQ3StartDate(fiscalYear);
		}catch(MxException me){
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = me.ErrorDetail;
			errMsg.Message = me.ErrorMessage;    
		}
        return success;
    }

    [WebMethod]
    public bool UdfAccessIsCampaignUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
		bool success = true;
		errMsg = null;

		try{
            AddressBookMaster abMaster = GetAddressBookMaster();
            UdfAccess current = abMaster.CreateUdfAccess(sLoginString);
			current.PopulateFieldLabels = false;
			// The folder key, name and ignore key are passed through in the same order they are
			// received.
			ReturnValue = current.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
		}catch(MxException me){
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = me.ErrorDetail;
			errMsg.Message = me.ErrorMessage;    
		}
        return success;
    }
    #endregion
} 
