/*
 * Exposes address-book operations as SOAP web methods that share one shape: get an
 * AddressBookMaster from GetAddressBookMaster, use it directly or to create an access object for
 * the caller's login string, switch off PopulateFieldLabels on that object, then make a single
 * call. Each method reports success through its bool return and hands data back through a ref
 * parameter. When a call fails before that assignment, the caller's own value is left as sent.
 * Only MxException is caught and turned into an ErrorMessage; any other exception propagates out
 * of the method.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

	/// <summary>
	/// Unlike the other methods, this one calls the master itself with no access object, so there
	/// is no PopulateFieldLabels step, and the login string goes straight to GetDatabaseUsedSize.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterGetDatabaseUsedSize(string loginString, ref int ReturnValue, out ErrorMessage errMsg) {
		// Starts as success with errMsg null, so a caller sees a null errMsg exactly when true
		// comes back.
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;

		try {
			// Held only in a local, so each request fetches the master again, and nothing here
			// keeps it after the method returns.
			abMaster = GetAddressBookMaster();

			ReturnValue = abMaster.GetDatabaseUsedSize(loginString);
		}
		catch(MxException e) {
			// Both text parts of the exception are copied, so the failure reaches the client as
			// ordinary response data rather than as a thrown exception.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool CampaignAccountAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;
		CampaignAccountAccess accObject;

		try {
			abMaster = GetAddressBookMaster();

			accObject = abMaster.CreateCampaignAccountAccess(sLoginString);
			// Set after creation and before the query, so GetQ2EndDate runs with the flag off;
			// every method that creates an access object repeats this order.
			accObject.PopulateFieldLabels = false;

			// The fiscal year is passed through unchecked, and the date comes back as a string,
			// which is handed to the client as is.
			ReturnValue = accObject.GetQ2EndDate(fiscalYear);
		}
		catch(MxException e) {
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool QuotaAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;
		QuotaAccess accObject;

		try {
			abMaster = GetAddressBookMaster();

			accObject = abMaster.CreateQuotaAccess(sLoginString);
			accObject.PopulateFieldLabels = false;

			// Currency key, amount and effective date string are not validated here; a rejection
			// appears in errMsg only if CalculateCorporateCurrencyEquivalent throws an
			// MxException.
			ReturnValue = accObject.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		}
		catch(MxException e) {
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool CampaignAccessRetrieveOpenedEmailAbEntryKeys(string sLoginString, string autoCampaignKey, string actKey, ref string[] ReturnValue, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;
		CampaignAccess accObject;

		try {
			abMaster = GetAddressBookMaster();

			accObject = abMaster.CreateCampaignAccess(sLoginString);
			accObject.PopulateFieldLabels = false;
			// Whatever array or null the access object yields is passed to the client unchanged.
			ReturnValue = accObject.RetrieveOpenedEmailAbEntryKeys(autoCampaignKey, actKey);
		}
		catch(MxException e) {
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool TeamAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;
		TeamAccess accObject;

		try {
			abMaster = GetAddressBookMaster();

			accObject = abMaster.CreateTeamAccess(sLoginString);
			accObject.PopulateFieldLabels = false;

			// GetQ3EndDate gets the fiscal year unchanged through a TeamAccess, mirroring the Q2
			// end-date method above.
			ReturnValue = accObject.GetQ3EndDate(fiscalYear);
		}
		catch(MxException e) {
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool QuotaAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;
		QuotaAccess accObject;

		try {
			abMaster = GetAddressBookMaster();

			accObject = abMaster.CreateQuotaAccess(sLoginString);
			accObject.PopulateFieldLabels = false;

			// Takes no arguments, so the login string given to CreateQuotaAccess is the only
			// caller input that reaches this call.
			ReturnValue = accObject.GetLoggedInUserKey();
		}
		catch(MxException e) {
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool DocumentAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;
		DocumentAccess accObject;

		try {
			abMaster = GetAddressBookMaster();

			accObject = abMaster.CreateDocumentAccess(sLoginString);
			accObject.PopulateFieldLabels = false;

			// There is no ReturnValue here, so true only means Delete returned without an
			// MxException.
			accObject.Delete(sKey);
		}
		catch(MxException e) {
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool CurrencyAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;
		CurrencyAccess accObject;

		try {
			abMaster = GetAddressBookMaster();

			accObject = abMaster.CreateCurrencyAccess(sLoginString);
			accObject.PopulateFieldLabels = false;

			// The start date comes back as a string, like the end-date methods; on an MxException
			// the ref value stays as the client sent it.
			ReturnValue = accObject.GetQ2StartDate(fiscalYear);
		}
		catch(MxException e) {
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool RightAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		AddressBookMaster abMaster;
		RightAccess accObject;
		GroupList groupList;

		try {
			abMaster = GetAddressBookMaster();

			accObject = abMaster.CreateRightAccess(sLoginString);
			accObject.PopulateFieldLabels = false;

			// The login string is passed a second time here, in addition to the copy given to
			// CreateRightAccess.
			groupList = accObject.GetGroupListForLoggedInUser(sLoginString);

			// Sized from Count, so an empty list gives a zero-length array and the loop below
			// never runs.
			ReturnValue = new Group[groupList.Count];
			for(int i=0; i<groupList.Count; i++) {
				ReturnValue[i] = new Group();

										// Each property of InternalGroupId is copied one by one
										// onto the new Group, and any property left out of this
										// list is not sent to the client.
										ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;

										// The same fifteen properties are copied again, this time
										// for the group's Name field.
										ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = groupList[i].Name.Value;
				ReturnValue[i].Name.Key = groupList[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
				ReturnValue[i].Name.Tag = groupList[i].Name.Tag;

										// The same fifteen properties are copied for Id. With the
										// two blocks above, that makes forty-five copied
										// properties per group before OwnerAddressBook and Key.
										ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = groupList[i].Id.Value;
				ReturnValue[i].Id.Key = groupList[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
				ReturnValue[i].Id.Tag = groupList[i].Id.Tag;

				// The group-level values come last and are assigned directly rather than property
				// by property.
				ReturnValue[i].OwnerAddressBook = groupList[i].OwnerAddressBook;
				ReturnValue[i].Key = groupList[i].Key;
			}
		}
		catch(MxException e) {
			// If the exception came from inside the copy loop, ReturnValue already holds the new,
			// partly filled array even though false is returned. If it came from
			// GetGroupListForLoggedInUser, ReturnValue is untouched.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
}
