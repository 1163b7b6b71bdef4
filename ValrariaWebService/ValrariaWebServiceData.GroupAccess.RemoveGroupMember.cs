/*
 * Exposes data-layer operations as SOAP web methods on a partial web service class, each wrapping
 * one call into Valraria.Data. Most methods follow the same sequence: get the AddressBookMaster
 * from GetAddressBookMaster, create an access object for the caller's login string, switch off
 * PopulateFieldLabels, make one call, and copy any result into the ref ReturnValue parameter. An
 * MxException becomes a false return plus an ErrorMessage holding the exception's detail and
 * message. Other exception types are not caught here. FiscalYearStartMonth values cross between
 * the service enum and the data-layer enum by numeric cast and are written back to the caller, and
 * one method copies a group list field by field into an array of service Group objects.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using Valraria.Data;

/// <summary>
/// Class implements the methods used to return data from the data base
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
	/// <summary>
	/// Returns true with ReturnValue set to the name from GetMonthName. On an MxException it
	/// returns false with errMsg filled, and ReturnValue and month keep the values they held when
	/// the exception was thrown.
	/// </summary>
	[WebMethodAttribute()]
	public bool RightAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg) {			
		// success starts true and is cleared only in the catch block, so any run that completes
		// the try returns true.
		bool success = true;
		// errMsg is an out parameter and must be assigned on every path; null is what the caller
		// receives when the call succeeds.
		errMsg = null;
		try {
			// Creating the master and the access object happens inside the try, so an MxException
			// thrown during creation is reported the same way as one thrown by the operation
			// itself.
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			RightAccess access = addressBookMaster.CreateRightAccess(sLoginString);
			// Every access-based method in this class sets this to false before making its single
			// operation call.
			access.PopulateFieldLabels = false;			
			// The service-side FiscalYearStartMonth is converted to the Valraria.Data enum by its
			// underlying number. An enum cast does not check range, so a value outside the defined
			// members is passed on unchanged.
			Valraria.Data.FiscalYearStartMonth mxMonth = (Valraria.Data.FiscalYearStartMonth)month;
			ReturnValue = access.GetMonthName(mxMonth);
			// mxMonth is a local enum passed by value to GetMonthName, so it still holds the
			// incoming number. The caller therefore gets its own month value back, cast to the
			// service enum.
			month = (FiscalYearStartMonth)mxMonth;
		} catch (MxException err) {
			success = false;
			// A new ErrorMessage is built for each failure, with ErrorDetail copied into Detail
			// and ErrorMessage copied into Message.
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Takes no date argument; the data layer works out the quarter, and the start date reaches the
	/// client as a string in ReturnValue.
	/// </summary>
	[WebMethodAttribute()]
	public bool NewsItemAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			NewsItemAccess access = addressBookMaster.CreateNewsItemAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			ReturnValue = access.GetThisQuarterStartDate();
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Passes sCultureString to the access object unchanged. The only result the client sees is the
	/// success flag and, on failure, errMsg.
	/// </summary>
	[WebMethodAttribute()]
	public bool RightAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			RightAccess access = addressBookMaster.CreateRightAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			access.SetObjectCulture(sCultureString);
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Both keys go to RemoveGroupMember without any null or empty check here. A rejection reaches
	/// the client as a false return only if the data layer throws it as an MxException.
	/// </summary>
	[WebMethodAttribute()]
	public bool GroupAccessRemoveGroupMember(string sLoginString, string groupKey, string userKey, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			GroupAccess access = addressBookMaster.CreateGroupAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			access.RemoveGroupMember(groupKey, userKey);
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Forwards sKeyFieldListKey unchanged to SaveKeyFieldSettings; the result is only the success
	/// flag and errMsg.
	/// </summary>
	[WebMethodAttribute()]
	public bool OpportunityAccessSaveKeyFieldSettings(string sLoginString, string sKeyFieldListKey, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			OpportunityAccess access = addressBookMaster.CreateOpportunityAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			access.SaveKeyFieldSettings(sKeyFieldListKey);
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Takes no login string and creates no access object. It calls the AddressBookMaster directly,
	/// so PopulateFieldLabels is not involved.
	/// </summary>
	[WebMethodAttribute()]
	public bool AddressBookMasterLoginMaxMobileAuth(ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();						
			ReturnValue = addressBookMaster.LoginMaxMobileAuth();
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// fiscalYear is passed as given, with no range check, and the Q4 end date comes back as a
	/// string.
	/// </summary>
	[WebMethodAttribute()]
	public bool AppointmentAccessGetQ4EndDate(string sLoginString, Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			AppointmentAccess access = addressBookMaster.CreateAppointmentAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			ReturnValue = access.GetQ4EndDate(fiscalYear);
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Same shape as RightAccessGetQ3StartDate but uses a SearchCatalogAccess; the fiscal year is
	/// passed through unchanged.
	/// </summary>
	[WebMethodAttribute()]
	public bool SearchCatalogAccessGetQ3StartDate(string sLoginString, Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			SearchCatalogAccess access = addressBookMaster.CreateSearchCatalogAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			ReturnValue = access.GetQ3StartDate(fiscalYear);
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// The login string is used twice: once to create the access object and again as the argument
	/// to GetGroupListForLoggedInUser.
	/// </summary>
	[WebMethodAttribute()]
	public bool ConfigSettingAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			ConfigSettingAccess access = addressBookMaster.CreateConfigSettingAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			GroupList arrayList_GroupList = access.GetGroupListForLoggedInUser(sLoginString);
			// The array is sized to the list count, so an empty list gives a zero-length array
			// rather than null.
			ReturnValue = new Group[arrayList_GroupList.Count];
			for (Int32 i = 0; i < arrayList_GroupList.Count; i++)
			{
				// Each element is a fresh Group. The assignments below write into its
				// InternalGroupId, Name and Id members directly, so they rely on the Group
				// constructor having already created those objects.
				ReturnValue[i] = new Group();
				// Each of the three field objects is copied one property at a time, with fifteen
				// properties each. For example, a list of two groups takes 2 × (3 × 15 + 2) = 94
				// assignments. A property added to the field type reaches the client only if a
				// line is added to each of the three blocks.
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = arrayList_GroupList[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = arrayList_GroupList[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = arrayList_GroupList[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = arrayList_GroupList[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = arrayList_GroupList[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = arrayList_GroupList[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = arrayList_GroupList[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = arrayList_GroupList[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = arrayList_GroupList[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = arrayList_GroupList[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = arrayList_GroupList[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = arrayList_GroupList[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = arrayList_GroupList[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = arrayList_GroupList[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = arrayList_GroupList[i].InternalGroupId.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = arrayList_GroupList[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = arrayList_GroupList[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = arrayList_GroupList[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = arrayList_GroupList[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = arrayList_GroupList[i].Name.Value;
				ReturnValue[i].Name.Key = arrayList_GroupList[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = arrayList_GroupList[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = arrayList_GroupList[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = arrayList_GroupList[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = arrayList_GroupList[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = arrayList_GroupList[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = arrayList_GroupList[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = arrayList_GroupList[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = arrayList_GroupList[i].Name.FieldName;
				ReturnValue[i].Name.Tag = arrayList_GroupList[i].Name.Tag;
				ReturnValue[i].Id.MustBeUserOrGroupKey = arrayList_GroupList[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = arrayList_GroupList[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = arrayList_GroupList[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = arrayList_GroupList[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = arrayList_GroupList[i].Id.Value;
				ReturnValue[i].Id.Key = arrayList_GroupList[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = arrayList_GroupList[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = arrayList_GroupList[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = arrayList_GroupList[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = arrayList_GroupList[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = arrayList_GroupList[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = arrayList_GroupList[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = arrayList_GroupList[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = arrayList_GroupList[i].Id.FieldName;
				ReturnValue[i].Id.Tag = arrayList_GroupList[i].Id.Tag;
				// OwnerAddressBook and Key are the only values copied besides the three field
				// objects, and they are assigned as whole values rather than property by property.
				ReturnValue[i].OwnerAddressBook = arrayList_GroupList[i].OwnerAddressBook;
				ReturnValue[i].Key = arrayList_GroupList[i].Key;
			}
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Forwards fiscalYear unchanged to OptionAccess.GetQ2EndDate and returns the date string in
	/// ReturnValue.
	/// </summary>
	[WebMethodAttribute()]
	public bool OptionAccessGetQ2EndDate(string sLoginString, Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			OptionAccess access = addressBookMaster.CreateOptionAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			ReturnValue = access.GetQ2EndDate(fiscalYear);
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Matches RightAccessGetMonthName except that the name comes from a ConfigSettingAccess; the
	/// month is again echoed back unchanged.
	/// </summary>
	[WebMethodAttribute()]
	public bool ConfigSettingAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			ConfigSettingAccess access = addressBookMaster.CreateConfigSettingAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			// Same numeric cast into the data-layer enum as in RightAccessGetMonthName, with no
			// check that the value is a defined member.
			Valraria.Data.FiscalYearStartMonth mxMonth = (Valraria.Data.FiscalYearStartMonth)month;
			ReturnValue = access.GetMonthName(mxMonth);
			month = (FiscalYearStartMonth)mxMonth;
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Reads a static value of MxSearchString and needs no login, master or access object. The
	/// catch block only runs if reading that value throws an MxException.
	/// </summary>
	[WebMethodAttribute()]
	public bool MxSearchStringGetAllMySalespeopleCode(ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			ReturnValue = MxSearchString.AllMySalespeopleCode;
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the logged-in database server as reported by the EmailAccess, as a string in
	/// ReturnValue.
	/// </summary>
	[WebMethodAttribute()]
	public bool EmailAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			EmailAccess access = addressBookMaster.CreateEmailAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			ReturnValue = access.GetLoggedInDbServer();
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Same call as SearchCatalogAccessGetQ3StartDate, made through a RightAccess created for the
	/// login.
	/// </summary>
	[WebMethodAttribute()]
	public bool RightAccessGetQ3StartDate(string sLoginString, Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			RightAccess access = addressBookMaster.CreateRightAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			ReturnValue = access.GetQ3StartDate(fiscalYear);
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Takes no date argument; the data layer computes the end of the following quarter and returns
	/// it as a string.
	/// </summary>
	[WebMethodAttribute()]
	public bool TaskAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			TaskAccess access = addressBookMaster.CreateTaskAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			ReturnValue = access.GetNextQuarterEndDate();
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// startMonth is ref only so its value can be written back. Because SaveFiscalYearStartMonth
	/// receives a by-value copy, the caller gets its own input echoed.
	/// </summary>
	[WebMethodAttribute()]
	public bool ConfigSettingAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			ConfigSettingAccess access = addressBookMaster.CreateConfigSettingAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			// Cast by number into the data-layer enum before saving; an undefined number is passed
			// through unchanged.
			Valraria.Data.FiscalYearStartMonth mxStartMonth = (Valraria.Data.FiscalYearStartMonth)startMonth;
			access.SaveFiscalYearStartMonth(mxStartMonth);
			// Written back after the save, so on an MxException startMonth keeps the caller's
			// original value.
			startMonth = (FiscalYearStartMonth)mxStartMonth;
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Forwards favoriteListKey unchanged; the outcome is reported only through the return flag and
	/// errMsg.
	/// </summary>
	[WebMethodAttribute()]
	public bool AbEntryAccessSetDefaultStartupViewFavoriteList(string sLoginString, string favoriteListKey, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			AbEntryAccess access = addressBookMaster.CreateAbEntryAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			access.SetDefaultStartupViewFavoriteList(favoriteListKey);
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Identical to ConfigSettingAccessSaveFiscalYearStartMonth except that the save goes through a
	/// CustomizationAccess created for the same login.
	/// </summary>
	[WebMethodAttribute()]
	public bool CustomizationAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg) {			
		bool success = true;
		errMsg = null;
		try {
			AddressBookMaster addressBookMaster = GetAddressBookMaster();
			CustomizationAccess access = addressBookMaster.CreateCustomizationAccess(sLoginString);
			access.PopulateFieldLabels = false;			
			// Uses the same numeric cast and by-value save as the ConfigSetting variant, so
			// startMonth comes back equal to what the caller sent.
			Valraria.Data.FiscalYearStartMonth mxStartMonth = (Valraria.Data.FiscalYearStartMonth)startMonth;
			access.SaveFiscalYearStartMonth(mxStartMonth);
			startMonth = (FiscalYearStartMonth)mxStartMonth;
		} catch (MxException err) {
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return success;
	}
}
