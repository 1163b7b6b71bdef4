/*
 * These methods expose single operations of the Valraria.Data access objects as SOAP web methods,
 * each returning true on success and false when an MxException was raised. Every data call goes
 * through the same path: get the address book master, create the access object for the caller's
 * login string, switch off field label population, make one call, then put the result in the ref
 * ReturnValue parameter. Methods that read lists copy each item, field by field, into a new array
 * of web-facing objects so it can be serialized. The methods share no state among themselves
 * beyond what GetAddressBookMaster returns, and callers need no call order except where the data
 * layer requires one.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Returns the current quarter's start date from the campaign access object as a string, in
	/// whatever format GetThisQuarterStartDate produces.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessGetThisQuarterStartDate(string sLoginString,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		// success is only changed inside the catch, so any run that finishes the try block reports
		// true.
		bool success = true;
		// An out parameter must be assigned on every path; leaving it null means a successful call
		// carries no error details.
		errMsg = null;

		try
		{
			// A fresh master reference is fetched on each request, and the access object built
			// from it is scoped by the login string the client sends.
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			CampaignAccess objCampaignAccess = objAddressBookMaster.CreateCampaignAccess(sLoginString);

			// Field label population is turned off before the call, so the result comes from the
			// access object with that setting disabled.
			objCampaignAccess.PopulateFieldLabels = false;



			// ReturnValue is assigned only after the call returns, so if an MxException occurs the
			// ref parameter keeps the value the caller sent.
			ReturnValue = objCampaignAccess.GetThisQuarterStartDate();
		}
		catch(MxException mxE)
		{
			 
			// Only MxException is caught here; any other exception leaves the web method, and
			// ASP.NET reports it to the client as a SOAP fault instead of a false return.
			success = false;
			errMsg = new ErrorMessage();
			// Only the exception's ErrorDetail and ErrorMessage reach the client; the rest of the
			// exception object stays on the server.
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Finishes a password change that was required by policy, using the error token and the new
	/// password; it creates no access object and takes no login string.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterCompleteForcedPasswordChange(string sPasswordPolicyErrorToken,string sNewPassword,      out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			// The token and the new password go straight to the master; this method returns
			// nothing but success or the exception's error text.
			objAddressBookMaster.CompleteForcedPasswordChange(sPasswordPolicyErrorToken,sNewPassword);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the start date of the previous quarter, as computed by the action plan access
	/// object, as a string.
	/// </summary>
	[WebMethod]
	public bool ActionPlanAccessGetLastQuarterStartDate(string sLoginString,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			ActionPlanAccess objActionPlanAccess = objAddressBookMaster.CreateActionPlanAccess(sLoginString);

			objActionPlanAccess.PopulateFieldLabels = false;



			ReturnValue = objActionPlanAccess.GetLastQuarterStartDate();
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Saves the fiscal year start month for the login's quota settings and returns the saved value
	/// to the caller through the same ref parameter.
	/// </summary>
	[WebMethod]
	public bool QuotaAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth,      out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			QuotaAccess objQuotaAccess = objAddressBookMaster.CreateQuotaAccess(sLoginString);

			objQuotaAccess.PopulateFieldLabels = false;

			// The incoming value is held in a Valraria.Data.FiscalYearStartMonth local, which is
			// the type passed to SaveFiscalYearStartMonth.
			Valraria.Data.FiscalYearStartMonth _startMonth = startMonth; 


			objQuotaAccess.SaveFiscalYearStartMonth(_startMonth);
			// The write-back runs only if the save returns normally, so after an MxException
			// startMonth still holds what the caller sent.
			startMonth = _startMonth; 
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the current quarter's start date, this time computed by the column setup access
	/// object.
	/// </summary>
	[WebMethod]
	public bool ColumnSetupAccessGetThisQuarterStartDate(string sLoginString,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			ColumnSetupAccess objColumnSetupAccess = objAddressBookMaster.CreateColumnSetupAccess(sLoginString);

			objColumnSetupAccess.PopulateFieldLabels = false;



			ReturnValue = objColumnSetupAccess.GetThisQuarterStartDate();
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Deletes the user identified by userKey, passing two further keys that the data layer
	/// receives as the transfer targets for notes and cases.
	/// </summary>
	[WebMethod]
	public bool UserAccessDelete(string sLoginString, string userKey, string notesTransferTo, string casesTransferTo,      out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			UserAccess objUserAccess = objAddressBookMaster.CreateUserAccess(sLoginString);

			objUserAccess.PopulateFieldLabels = false;



			// The three keys are passed unchanged and in this order; any checks on empty or
			// unknown keys are left to UserAccess.Delete.
			objUserAccess.Delete(userKey,notesTransferTo, casesTransferTo);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Reports whether the status of a customer service case can be modified, as a bool in
	/// ReturnValue.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessGetCSCaseStatusModifiable(string sLoginString,        ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			CSCaseAccess objCSCaseAccess = objAddressBookMaster.CreateCSCaseAccess(sLoginString);

			objCSCaseAccess.PopulateFieldLabels = false;



			// If an exception occurs, ReturnValue keeps the caller's value, so a client should
			// check the method's return before reading it.
			ReturnValue = objCSCaseAccess.GetCSCaseStatusModifiable();
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Sets the culture string on the option access object created for this request.
	/// </summary>
	[WebMethod]
	public bool OptionAccessSetObjectCulture(string sLoginString, string sCultureString,      out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			OptionAccess objOptionAccess = objAddressBookMaster.CreateOptionAccess(sLoginString);

			objOptionAccess.PopulateFieldLabels = false;



			// The setting is applied to an access object that exists only for this request, so
			// whether it lasts beyond the call depends on SetObjectCulture itself.
			objOptionAccess.SetObjectCulture(sCultureString);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the key of the corporate currency from the configuration settings access object.
	/// </summary>
	[WebMethod]
	public bool ConfigSettingAccessReadCorporateCurrencyKey(string sLoginString,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			ConfigSettingAccess objConfigSettingAccess = objAddressBookMaster.CreateConfigSettingAccess(sLoginString);

			objConfigSettingAccess.PopulateFieldLabels = false;



			ReturnValue = objConfigSettingAccess.ReadCorporateCurrencyKey();
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the start date of the first quarter of the given fiscal year, computed by the task
	/// access object.
	/// </summary>
	[WebMethod]
	public bool TaskAccessGetQ1StartDate(string sLoginString ,int fiscalYear,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			TaskAccess objTaskAccess = objAddressBookMaster.CreateTaskAccess(sLoginString);

			objTaskAccess.PopulateFieldLabels = false;



			// fiscalYear is passed as it is; this method checks no range, so invalid years are
			// handled or rejected inside GetQ1StartDate.
			ReturnValue = objTaskAccess.GetQ1StartDate(fiscalYear);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the end date of the third quarter of the given fiscal year, computed by the custom
	/// access object.
	/// </summary>
	[WebMethod]
	public bool CustomAccessGetQ3EndDate(string sLoginString ,int fiscalYear,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			CustomAccess objCustomAccess = objAddressBookMaster.CreateCustomAccess(sLoginString);

			objCustomAccess.PopulateFieldLabels = false;



			ReturnValue = objCustomAccess.GetQ3EndDate(fiscalYear);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Reads the subscribers of one automatic campaign, filtered by the test-subscriber flag, and
	/// returns them as an array of serializable subscriber objects.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessReadAutoCampaignSubscriberList(string sLoginString ,string autoCampaignKey, bool isTestSubscriber,        ref AutoCampaignSubscriber[] ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			CampaignAccess objCampaignAccess = objAddressBookMaster.CreateCampaignAccess(sLoginString);

			objCampaignAccess.PopulateFieldLabels = false;



			// The data layer returns a list; the steps below turn it into an array so it can be
			// sent in the SOAP response.
			AutoCampaignSubscriberList _r = objCampaignAccess.ReadAutoCampaignSubscriberList(autoCampaignKey,isTestSubscriber);
			// The array is sized from _r.Count, so three subscribers give indices 0 to 2, and an
			// empty list gives a zero-length array rather than null.
			ReturnValue = new AutoCampaignSubscriber[_r.Count];
			for (int i=0; i < _r.Count;i++)
			{
				// The field copies below write into StartDate and NextDate straight after
				// construction, so the AutoCampaignSubscriber constructor must create those nested
				// objects.
				ReturnValue[i] = new AutoCampaignSubscriber();

// StartDate is copied property by property, so its value and metadata (modifiable, nullable,
// mandatory, option list settings) all reach the client.
ReturnValue[i].StartDate.Modifiable = _r[i].StartDate.Modifiable;
ReturnValue[i].StartDate.NullPossible = _r[i].StartDate.NullPossible;
ReturnValue[i].StartDate.TimeValue = _r[i].StartDate.TimeValue;
ReturnValue[i].StartDate.DateValue = _r[i].StartDate.DateValue;
ReturnValue[i].StartDate.Value = _r[i].StartDate.Value;
// The three pattern strings come from the static MxDateTime settings, not from the source item, so
// every element gets the same patterns.
ReturnValue[i].StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
ReturnValue[i].StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
ReturnValue[i].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

// The remaining properties are general field metadata copied from the same source field.
ReturnValue[i].StartDate.Key = _r[i].StartDate.Key;
ReturnValue[i].StartDate.OptionListDefined = _r[i].StartDate.OptionListDefined;
ReturnValue[i].StartDate.OptionListExclusive = _r[i].StartDate.OptionListExclusive;
ReturnValue[i].StartDate.Mandatory = _r[i].StartDate.Mandatory;
ReturnValue[i].StartDate.OptionListId = _r[i].StartDate.OptionListId;
ReturnValue[i].StartDate.ResourceId = _r[i].StartDate.ResourceId;
ReturnValue[i].StartDate.FieldLabel = _r[i].StartDate.FieldLabel;
ReturnValue[i].StartDate.FieldName = _r[i].StartDate.FieldName;
ReturnValue[i].StartDate.Tag = _r[i].StartDate.Tag;
// NextDate is copied in the same way as StartDate, including the shared static date and time
// patterns.
ReturnValue[i].NextDate.Modifiable = _r[i].NextDate.Modifiable;
ReturnValue[i].NextDate.NullPossible = _r[i].NextDate.NullPossible;
ReturnValue[i].NextDate.TimeValue = _r[i].NextDate.TimeValue;
ReturnValue[i].NextDate.DateValue = _r[i].NextDate.DateValue;
ReturnValue[i].NextDate.Value = _r[i].NextDate.Value;
ReturnValue[i].NextDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
ReturnValue[i].NextDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
ReturnValue[i].NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

ReturnValue[i].NextDate.Key = _r[i].NextDate.Key;
ReturnValue[i].NextDate.OptionListDefined = _r[i].NextDate.OptionListDefined;
ReturnValue[i].NextDate.OptionListExclusive = _r[i].NextDate.OptionListExclusive;
ReturnValue[i].NextDate.Mandatory = _r[i].NextDate.Mandatory;
ReturnValue[i].NextDate.OptionListId = _r[i].NextDate.OptionListId;
ReturnValue[i].NextDate.ResourceId = _r[i].NextDate.ResourceId;
ReturnValue[i].NextDate.FieldLabel = _r[i].NextDate.FieldLabel;
ReturnValue[i].NextDate.FieldName = _r[i].NextDate.FieldName;
ReturnValue[i].NextDate.Tag = _r[i].NextDate.Tag;
// Plain subscriber values and keys are copied directly, with no conversion.
ReturnValue[i].SubscriberFax = _r[i].SubscriberFax;
ReturnValue[i].SubscriberEmail = _r[i].SubscriberEmail;
ReturnValue[i].SubscriberName = _r[i].SubscriberName;
ReturnValue[i].Campaign = _r[i].Campaign;
ReturnValue[i].Subscriber = _r[i].Subscriber;
ReturnValue[i].Status = _r[i].Status;
ReturnValue[i].OwnerAddressBook = _r[i].OwnerAddressBook;
// The item's own key is copied last, so the client can refer back to each subscriber record.
ReturnValue[i].Key = _r[i].Key;



			}
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Sets the default status for customer service cases to the given status id.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessSetCSCaseDefaultStatus(string sLoginString, int iStatusId,      out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			CSCaseAccess objCSCaseAccess = objAddressBookMaster.CreateCSCaseAccess(sLoginString);

			objCSCaseAccess.PopulateFieldLabels = false;



			// iStatusId is passed without checks; whether the id exists is decided by
			// SetCSCaseDefaultStatus.
			objCSCaseAccess.SetCSCaseDefaultStatus(iStatusId);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Computes a metric value for address book entries from a saved search, with an aggregate
	/// function, a primary field, grouping and sorting, and returns it as a string.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessGetSearchMetricValue(string sLoginString ,string metricID, string savedSearchToUse, string function, string primaryField, string groupBy, string sortBy, int sortOrder,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			AbEntryAccess objAbEntryAccess = objAddressBookMaster.CreateAbEntryAccess(sLoginString);

			objAbEntryAccess.PopulateFieldLabels = false;



			// All seven arguments are passed in the order they are declared, so reordering the web
			// method's parameters would change which value is used where.
			ReturnValue = objAbEntryAccess.GetSearchMetricValue(metricID,savedSearchToUse,function,primaryField,groupBy,sortBy,sortOrder);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Moves one item of a user-defined field setup table down one place in its order.
	/// </summary>
	[WebMethod]
	public bool UdfAccessUdfSetupTableItemMoveDown(string sLoginString, string udfSetupTableItemKey,      out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			UdfAccess objUdfAccess = objAddressBookMaster.CreateUdfAccess(sLoginString);

			objUdfAccess.PopulateFieldLabels = false;



			objUdfAccess.UdfSetupTableItemMoveDown(udfSetupTableItemKey);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the number of contacts under the given parent entry key.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessReadContactCount(string sLoginString ,string parentKey,        ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			AbEntryAccess objAbEntryAccess = objAddressBookMaster.CreateAbEntryAccess(sLoginString);

			objAbEntryAccess.PopulateFieldLabels = false;



			// The count comes straight from ReadContactCount; any handling of an unknown parentKey
			// happens there.
			ReturnValue = objAbEntryAccess.ReadContactCount(parentKey);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Checks whether a user-defined field setup name is already used in a folder, ignoring the
	/// entry whose key is ignoreKey, so an entry being renamed does not clash with itself.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessIsAbEntryUdfSetupNameTakenInFolder(string sLoginString ,string folderKey, string name,        string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			DetailFieldAccess objDetailFieldAccess = objAddressBookMaster.CreateDetailFieldAccess(sLoginString);

			objDetailFieldAccess.PopulateFieldLabels = false;



			// The three strings are passed in folder, name, ignore-key order, which differs from
			// nothing else here but must match IsAbEntryUdfSetupNameTakenInFolder.
			ReturnValue = objDetailFieldAccess.IsAbEntryUdfSetupNameTakenInFolder(folderKey,name,ignoreKey);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the end date of the first quarter of the given fiscal year, computed by the user
	/// access object.
	/// </summary>
	[WebMethod]
	public bool UserAccessGetQ1EndDate(string sLoginString ,int fiscalYear,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			UserAccess objUserAccess = objAddressBookMaster.CreateUserAccess(sLoginString);

			objUserAccess.PopulateFieldLabels = false;



			ReturnValue = objUserAccess.GetQ1EndDate(fiscalYear);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the start date of the first quarter of the given fiscal year, computed by the
	/// user-defined field access object.
	/// </summary>
	[WebMethod]
	public bool UdfAccessGetQ1StartDate(string sLoginString ,int fiscalYear,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			UdfAccess objUdfAccess = objAddressBookMaster.CreateUdfAccess(sLoginString);

			objUdfAccess.PopulateFieldLabels = false;



			ReturnValue = objUdfAccess.GetQ1StartDate(fiscalYear);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the groups of the logged-in user as an array of serializable Group objects.
	/// </summary>
	[WebMethod]
	public bool TaskAccessGetGroupListForLoggedInUser(string sLoginString ,ref Group[] ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			TaskAccess objTaskAccess = objAddressBookMaster.CreateTaskAccess(sLoginString);

			objTaskAccess.PopulateFieldLabels = false;



			// The login string is used twice: once to create the access object and again as the
			// argument that picks the user whose groups are read.
			GroupList _r = objTaskAccess.GetGroupListForLoggedInUser(sLoginString);
			// As with the other list methods, an empty group list gives a zero-length array.
			ReturnValue = new Group[_r.Count];
			for (int i=0; i < _r.Count;i++)
			{
				// InternalGroupId, Name and Id are written straight after construction, so the
				// Group constructor must create those nested field objects.
				ReturnValue[i] = new Group();

// Each string field carries its own rules (user or group key requirement, minimum and maximum
// characters), and these are copied along with the value.
ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = _r[i].InternalGroupId.MustBeUserOrGroupKey;
ReturnValue[i].InternalGroupId.MustBeUserKey = _r[i].InternalGroupId.MustBeUserKey;
ReturnValue[i].InternalGroupId.MaximumCharacters = _r[i].InternalGroupId.MaximumCharacters;
ReturnValue[i].InternalGroupId.MinimumCharacters = _r[i].InternalGroupId.MinimumCharacters;
ReturnValue[i].InternalGroupId.Value = _r[i].InternalGroupId.Value;

ReturnValue[i].InternalGroupId.Key = _r[i].InternalGroupId.Key;
ReturnValue[i].InternalGroupId.OptionListDefined = _r[i].InternalGroupId.OptionListDefined;
ReturnValue[i].InternalGroupId.OptionListExclusive = _r[i].InternalGroupId.OptionListExclusive;
ReturnValue[i].InternalGroupId.Mandatory = _r[i].InternalGroupId.Mandatory;
ReturnValue[i].InternalGroupId.OptionListId = _r[i].InternalGroupId.OptionListId;
ReturnValue[i].InternalGroupId.ResourceId = _r[i].InternalGroupId.ResourceId;
ReturnValue[i].InternalGroupId.Modifiable = _r[i].InternalGroupId.Modifiable;
ReturnValue[i].InternalGroupId.FieldLabel = _r[i].InternalGroupId.FieldLabel;
ReturnValue[i].InternalGroupId.FieldName = _r[i].InternalGroupId.FieldName;
ReturnValue[i].InternalGroupId.Tag = _r[i].InternalGroupId.Tag;
// Name is copied with the same set of properties as InternalGroupId.
ReturnValue[i].Name.MustBeUserOrGroupKey = _r[i].Name.MustBeUserOrGroupKey;
ReturnValue[i].Name.MustBeUserKey = _r[i].Name.MustBeUserKey;
ReturnValue[i].Name.MaximumCharacters = _r[i].Name.MaximumCharacters;
ReturnValue[i].Name.MinimumCharacters = _r[i].Name.MinimumCharacters;
ReturnValue[i].Name.Value = _r[i].Name.Value;

ReturnValue[i].Name.Key = _r[i].Name.Key;
ReturnValue[i].Name.OptionListDefined = _r[i].Name.OptionListDefined;
ReturnValue[i].Name.OptionListExclusive = _r[i].Name.OptionListExclusive;
ReturnValue[i].Name.Mandatory = _r[i].Name.Mandatory;
ReturnValue[i].Name.OptionListId = _r[i].Name.OptionListId;
ReturnValue[i].Name.ResourceId = _r[i].Name.ResourceId;
ReturnValue[i].Name.Modifiable = _r[i].Name.Modifiable;
ReturnValue[i].Name.FieldLabel = _r[i].Name.FieldLabel;
ReturnValue[i].Name.FieldName = _r[i].Name.FieldName;
ReturnValue[i].Name.Tag = _r[i].Name.Tag;
// Id is copied in the same way, so all three string fields reach the client with matching
// metadata.
ReturnValue[i].Id.MustBeUserOrGroupKey = _r[i].Id.MustBeUserOrGroupKey;
ReturnValue[i].Id.MustBeUserKey = _r[i].Id.MustBeUserKey;
ReturnValue[i].Id.MaximumCharacters = _r[i].Id.MaximumCharacters;
ReturnValue[i].Id.MinimumCharacters = _r[i].Id.MinimumCharacters;
ReturnValue[i].Id.Value = _r[i].Id.Value;

ReturnValue[i].Id.Key = _r[i].Id.Key;
ReturnValue[i].Id.OptionListDefined = _r[i].Id.OptionListDefined;
ReturnValue[i].Id.OptionListExclusive = _r[i].Id.OptionListExclusive;
ReturnValue[i].Id.Mandatory = _r[i].Id.Mandatory;
ReturnValue[i].Id.OptionListId = _r[i].Id.OptionListId;
ReturnValue[i].Id.ResourceId = _r[i].Id.ResourceId;
ReturnValue[i].Id.Modifiable = _r[i].Id.Modifiable;
ReturnValue[i].Id.FieldLabel = _r[i].Id.FieldLabel;
ReturnValue[i].Id.FieldName = _r[i].Id.FieldName;
ReturnValue[i].Id.Tag = _r[i].Id.Tag;
// Owner and key are plain values copied last.
ReturnValue[i].OwnerAddressBook = _r[i].OwnerAddressBook;
ReturnValue[i].Key = _r[i].Key;



			}
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the currency prefix for the given currency key.
	/// </summary>
	[WebMethod]
	public bool OptionAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			OptionAccess objOptionAccess = objAddressBookMaster.CreateOptionAccess(sLoginString);

			objOptionAccess.PopulateFieldLabels = false;



			ReturnValue = objOptionAccess.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the list of customer service representatives as an array of Option objects.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessReadCSRepresentativesList(string sLoginString ,ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			CSCaseAccess objCSCaseAccess = objAddressBookMaster.CreateCSCaseAccess(sLoginString);

			objCSCaseAccess.PopulateFieldLabels = false;



			OptionList _r = objCSCaseAccess.ReadCSRepresentativesList();
			// One Option is created for each list entry, in the list's order.
			ReturnValue = new Option[_r.Count];
			for (int i=0; i < _r.Count;i++)
			{
				ReturnValue[i] = new Option();

// Every property of an option is copied directly, including the default and inactive flags, so the
// client can filter or preselect entries itself.
ReturnValue[i].Tag = _r[i].Tag;
ReturnValue[i].Default = _r[i].Default;
ReturnValue[i].Inactive = _r[i].Inactive;
ReturnValue[i].AlternateSortValue = _r[i].AlternateSortValue;
ReturnValue[i].FieldValue = _r[i].FieldValue;
ReturnValue[i].DisplayValue = _r[i].DisplayValue;
ReturnValue[i].InternalOptionListId = _r[i].InternalOptionListId;
ReturnValue[i].OptionListId = _r[i].OptionListId;
ReturnValue[i].OwnerAddressBook = _r[i].OwnerAddressBook;
ReturnValue[i].Key = _r[i].Key;



			}
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns how many address book entries in the given favorite list are visible, as counted by
	/// FavoriteListAccess.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessGetNumberOfVisibleAbEntries(string sLoginString ,string sFavoriteListKey,        ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			FavoriteListAccess objFavoriteListAccess = objAddressBookMaster.CreateFavoriteListAccess(sLoginString);

			objFavoriteListAccess.PopulateFieldLabels = false;



			// The count is assigned only after the call returns, so after an MxException
			// ReturnValue keeps the caller's value.
			ReturnValue = objFavoriteListAccess.GetNumberOfVisibleAbEntries(sFavoriteListKey);
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the end date of the previous quarter, computed by the appointment access object, as
	/// a string.
	/// </summary>
	[WebMethod]
	public bool AppointmentAccessGetLastQuarterEndDate(string sLoginString,        ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

			AppointmentAccess objAppointmentAccess = objAddressBookMaster.CreateAppointmentAccess(sLoginString);

			objAppointmentAccess.PopulateFieldLabels = false;



			ReturnValue = objAppointmentAccess.GetLastQuarterEndDate();
		}
		catch(MxException mxE)
		{
			 
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxE.ErrorDetail;
			errMsg.Message = mxE.ErrorMessage;
		}
		return success;
	}
}
