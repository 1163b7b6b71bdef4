using System.Web; 
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

// These web service methods are in two groups
// 1. Standard methods: Add, Delete, Modify, Fetch, current Q dates, matching lists
// 2. Special methods
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    // SPECIAL METHODS
    // ************************************************** ValrariaWebServiceData.TaskAccessGetQ2EndDate

    [WebMethod]
	public bool TaskAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg is an out parameter, so it must be assigned on every path; it stays null on
		// success, and callers can treat a non-null errMsg as the failure signal alongside the
		// false return.
		errMsg = null;
		try {
			// Only MxException is caught below. Any other exception escapes the method and reaches
			// the caller as a SOAP fault, not as a false return with errMsg filled.
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The login string is handed to the access object unchanged. A bad or expired login
			// surfaces as an MxException from here or from the call that follows, and becomes a
			// false return.
			TaskAccess taskAccess = addrBookMaster.CreateTaskAccess(sLoginString);
			// This is set before the data call so that it applies to that call.
			taskAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = taskAccess.GetQ2EndDate(fiscalYear);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // ReturnValue is a ref parameter and is not reset on failure. If the call throws, the
            // caller gets back whatever value it sent in.
            errMsg = new ErrorMessage();
            // Both the detail and the message are copied from the exception so the client sees the
            // same text the data layer produced.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.ConfigSettingAccessGetCurrentFiscalYear

    [WebMethod]
	public bool ConfigSettingAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// As in every method here, errMsg is null exactly when the method returns true.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The current fiscal year is read under the caller's login, so it reflects that
			// login's address book.
			ConfigSettingAccess configSettingAccess = addrBookMaster.CreateConfigSettingAccess(sLoginString);
			configSettingAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = configSettingAccess.GetCurrentFiscalYear();
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue keeps the integer the caller passed in, which may be zero.
            // Check the return flag, not the value.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.GroupAccessGetQ1StartDate

    [WebMethod]
	public bool GroupAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The quarter date comes back as a string from the data layer and is passed through
			// without parsing or reformatting.
			GroupAccess groupAccess = addrBookMaster.CreateGroupAccess(sLoginString);
			groupAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = groupAccess.GetQ1StartDate(fiscalYear);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.GroupAccessGetSystemGroupList

    [WebMethod]
	public bool GroupAccessGetSystemGroupList(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// On failure, ReturnValue is left as the caller sent it, possibly null. Only a true return
		// guarantees a freshly built array.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			GroupAccess groupAccess = addrBookMaster.CreateGroupAccess(sLoginString);
			groupAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			Valraria.Data.GroupList tempReturnValue = groupAccess.GetSystemGroupList();
			// The array is sized from Count, so an empty group list yields a zero-length array
			// rather than null.
			ReturnValue = new Group[tempReturnValue.Count];
			for (int i = 0; i < tempReturnValue.Count; i++) {
				// Every property of the three field objects and the two top-level properties is
				// copied one by one. A property added to the data-layer type is not returned until
				// a line is added here.
				ReturnValue[i] = new Group();
				// The same fifteen properties are copied for InternalGroupId, Name and Id, in the
				// same order. Keep the three blocks in step when changing one.
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = tempReturnValue[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = tempReturnValue[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = tempReturnValue[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = tempReturnValue[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = tempReturnValue[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = tempReturnValue[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = tempReturnValue[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = tempReturnValue[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = tempReturnValue[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = tempReturnValue[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = tempReturnValue[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = tempReturnValue[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = tempReturnValue[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = tempReturnValue[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = tempReturnValue[i].InternalGroupId.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = tempReturnValue[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = tempReturnValue[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = tempReturnValue[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = tempReturnValue[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = tempReturnValue[i].Name.Value;
				ReturnValue[i].Name.Key = tempReturnValue[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = tempReturnValue[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = tempReturnValue[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = tempReturnValue[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = tempReturnValue[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = tempReturnValue[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = tempReturnValue[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = tempReturnValue[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = tempReturnValue[i].Name.FieldName;
				ReturnValue[i].Name.Tag = tempReturnValue[i].Name.Tag;
				ReturnValue[i].Id.MustBeUserOrGroupKey = tempReturnValue[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = tempReturnValue[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = tempReturnValue[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = tempReturnValue[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = tempReturnValue[i].Id.Value;
				ReturnValue[i].Id.Key = tempReturnValue[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = tempReturnValue[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = tempReturnValue[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = tempReturnValue[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = tempReturnValue[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = tempReturnValue[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = tempReturnValue[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = tempReturnValue[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = tempReturnValue[i].Id.FieldName;
				ReturnValue[i].Id.Tag = tempReturnValue[i].Id.Tag;
				// OwnerAddressBook and Key sit on the group itself rather than on a field, so they
				// are copied once per group.
				ReturnValue[i].OwnerAddressBook = tempReturnValue[i].OwnerAddressBook;
				ReturnValue[i].Key = tempReturnValue[i].Key;
			}
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // If the exception is thrown after the array was allocated, ReturnValue may hold a
            // partly filled array even though the method returns false.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.OptionAccessGetUsersLoggedInUserCanSeeOrModifyHotlistOf

    [WebMethod]
	public bool OptionAccessGetUsersLoggedInUserCanSeeOrModifyHotlistOf(string sLoginString, bool bModify, ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg is null unless an MxException occurred.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// bModify is passed through unchanged. The data layer decides whether the list covers
			// users whose hotlists can be modified or only seen.
			OptionAccess optionAccess = addrBookMaster.CreateOptionAccess(sLoginString);
			optionAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			Valraria.Data.OptionList tempReturnValue = optionAccess.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(bModify);
			// An empty result gives a zero-length array, not null.
			ReturnValue = new Option[tempReturnValue.Count];
			for (int i = 0; i < tempReturnValue.Count; i++) {
				// Each Option is rebuilt from ten properties of the data-layer option. Properties
				// not listed here are not returned to the client.
				ReturnValue[i] = new Option();
				ReturnValue[i].Tag = tempReturnValue[i].Tag;
				ReturnValue[i].Default = tempReturnValue[i].Default;
				ReturnValue[i].Inactive = tempReturnValue[i].Inactive;
				ReturnValue[i].AlternateSortValue = tempReturnValue[i].AlternateSortValue;
				ReturnValue[i].FieldValue = tempReturnValue[i].FieldValue;
				ReturnValue[i].DisplayValue = tempReturnValue[i].DisplayValue;
				ReturnValue[i].InternalOptionListId = tempReturnValue[i].InternalOptionListId;
				ReturnValue[i].OptionListId = tempReturnValue[i].OptionListId;
				ReturnValue[i].OwnerAddressBook = tempReturnValue[i].OwnerAddressBook;
				ReturnValue[i].Key = tempReturnValue[i].Key;
			}
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // As in the group list, a failure after allocation can leave a partly copied array in
            // ReturnValue.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.MxAbAccessGetQ3EndDate

    [WebMethod]
	public bool MxAbAccessGetQ3EndDate(int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// This is the only method here that takes no login string.
		errMsg = null;
		try {
			// This access object is constructed directly instead of through the address book
			// master, so no login is applied to it.
			MxAbAccess mxAbAccess = null;
			mxAbAccess = new MxAbAccess();
			// Set before the call, as in the other methods.
			mxAbAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = mxAbAccess.GetQ3EndDate(fiscalYear);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue keeps the caller's original string.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.CustomAccessGetQ2StartDate

    [WebMethod]
	public bool CustomAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The Q2 start date is read through the custom-record access object under the caller's
			// login.
			CustomAccess customAccess = addrBookMaster.CreateCustomAccess(sLoginString);
			customAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = customAccess.GetQ2StartDate(fiscalYear);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue is returned unchanged from what the caller sent.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.CustomAccessDelete

    [WebMethod]
	public bool CustomAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// This method has no return value besides the flag. A true result means only that Delete
		// threw no MxException.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// sKey is passed to Delete unchanged. Whether an empty, null or unknown key raises an
			// MxException is decided by the data layer.
			CustomAccess customAccess = addrBookMaster.CreateCustomAccess(sLoginString);
			customAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			customAccess.Delete(sKey);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // A false return here means the delete did not complete as far as the data layer
            // reported. errMsg carries its reason.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 

		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.OpportunityAccessReadOpportunityKeyFromIds

    [WebMethod]
	public bool OpportunityAccessReadOpportunityKeyFromIds(string sLoginString, long dataMachineId, long sequenceNumber, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The two long ids are passed straight through, and the data layer maps them to an
			// opportunity key string.
			OpportunityAccess opportunityAccess = addrBookMaster.CreateOpportunityAccess(sLoginString);
			opportunityAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = opportunityAccess.ReadOpportunityKeyFromIds(dataMachineId, sequenceNumber);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue keeps the caller's original string.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.UdfAccessGetThisQuarterEndDate

    [WebMethod]
	public bool UdfAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// "This quarter" is resolved by the data layer at call time, so repeated calls can
			// return different dates across a quarter boundary.
			UdfAccess udfAccess = addrBookMaster.CreateUdfAccess(sLoginString);
			udfAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = udfAccess.GetThisQuarterEndDate();
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue is left unchanged.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.QuotaAccessGetQ3StartDate

    [WebMethod]
	public bool QuotaAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// fiscalYear is passed through without range checks. Invalid years are left to the
			// data layer to reject.
			QuotaAccess quotaAccess = addrBookMaster.CreateQuotaAccess(sLoginString);
			quotaAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = quotaAccess.GetQ3StartDate(fiscalYear);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue is left unchanged.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.FavoriteListAccessGetQ3EndDate

    [WebMethod]
	public bool FavoriteListAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The date is read through the favorite-list access object under the caller's login.
			FavoriteListAccess favoriteListAccess = addrBookMaster.CreateFavoriteListAccess(sLoginString);
			favoriteListAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = favoriteListAccess.GetQ3EndDate(fiscalYear);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue is left unchanged.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.TerritoryAccessGetNextQuarterStartDate

    [WebMethod]
	public bool TerritoryAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The next quarter is resolved by the data layer at call time.
			TerritoryAccess territoryAccess = addrBookMaster.CreateTerritoryAccess(sLoginString);
			territoryAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = territoryAccess.GetNextQuarterStartDate();
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue is left unchanged.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.CustomAccessReadCorporateCurrencyKey

    [WebMethod]
	public bool CustomAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The corporate currency key is read under the caller's login.
			CustomAccess customAccess = addrBookMaster.CreateCustomAccess(sLoginString);
			customAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = customAccess.ReadCorporateCurrencyKey();
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue is left unchanged.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.OpportunityAccessGetQ3StartDate

    [WebMethod]
	public bool OpportunityAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The date is read through the opportunity access object under the caller's login.
			OpportunityAccess opportunityAccess = addrBookMaster.CreateOpportunityAccess(sLoginString);
			opportunityAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = opportunityAccess.GetQ3StartDate(fiscalYear);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue is left unchanged.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.GroupAccessGetThisQuarterEndDate

    [WebMethod]
	public bool GroupAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The date is read through the group access object, and the data layer resolves the
			// current quarter at call time.
			GroupAccess groupAccess = addrBookMaster.CreateGroupAccess(sLoginString);
			groupAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			ReturnValue = groupAccess.GetThisQuarterEndDate();
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, ReturnValue is left unchanged.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.OptionAccessSetUserAndGroupUniverseRestricted

    [WebMethod]
	public bool OptionAccessSetUserAndGroupUniverseRestricted(string sLoginString, bool doRestrict, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// This call changes a setting instead of reading one. Only the flag and errMsg report its
		// outcome.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// doRestrict is applied to the access object created for this request.
			OptionAccess optionAccess = addrBookMaster.CreateOptionAccess(sLoginString);
			optionAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			optionAccess.SetUserAndGroupUniverseRestricted(doRestrict);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // A false return means the data layer raised an MxException while applying doRestrict.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.TerritoryAccessReadAlignStats

    [WebMethod]
	public bool TerritoryAccessReadAlignStats(string sLoginString, ref int retrieved, ref int aligned, ref int unassigned, ref int skipped, ref int failed, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// The five counters are ref parameters filled in by the data layer.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The counters are passed by ref straight into ReadAlignStats, so the values the
			// caller sent are the starting values.
			TerritoryAccess territoryAccess = addrBookMaster.CreateTerritoryAccess(sLoginString);
			territoryAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			territoryAccess.ReadAlignStats(ref retrieved, ref aligned, ref unassigned, ref skipped, ref failed);
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, the counters hold whatever ReadAlignStats had written before throwing,
            // or the caller's own values.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}

    // ************************************************** ValrariaWebServiceData.DetailFieldAccessGetMonthName

    [WebMethod]
	public bool DetailFieldAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// define this function's return status. 
        bool boolReturnStatus = true;
		// errMsg stays null on success.
		errMsg = null;
		try {
			AddressBookMaster addrBookMaster = GetAddressBookMaster();
			// The month name is looked up through the detail-field access object under the
			// caller's login.
			DetailFieldAccess detailFieldAccess = addrBookMaster.CreateDetailFieldAccess(sLoginString);
			detailFieldAccess.PopulateFieldLabels = false;
			// Now call the underlying C++ routine. 
			Valraria.Data.FiscalYearStartMonth sTempmonth = month;
			// The month is passed by value, so the call cannot change it.
			ReturnValue = detailFieldAccess.GetMonthName(sTempmonth);
			// Copying back keeps month as a ref parameter that returns the value the caller sent
			// in.
			month = sTempmonth;
		} catch (Valraria.Data.MxException ex) {
             // Return error message via errMsg so that client knows not to expect remaining returned objects.
            boolReturnStatus = false;
            // On failure, both month and ReturnValue are returned as the caller sent them.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
		// Return result from the underlying C++ routine. 
		
		return boolReturnStatus;
	}
}
