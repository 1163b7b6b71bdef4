/*
 * Exposes address-book data operations as SOAP web methods. Every method follows the same path:
 * fetch the AddressBookMaster through GetAddressBookMaster, create an access object from the
 * caller's login string, turn off field label population, call the matching access method and
 * return its result through ref parameters. The bool return value is only a success flag. An
 * MxException becomes an ErrorMessage carrying its detail and message, and no other exception type
 * is caught here. Group results are copied field by field into Group objects.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.Web.Services.Protocols;

#region Imports
using Valraria.Data;
#endregion

	public partial class ValrariaWebServiceData : System.Web.Services.WebService 
	{
	#region Public Accessor Methods
	#region Object:  CampaignAccess

	#region WebMethod:  GetQ2EndDate

	/// <summary>
	/// Returns the Q2 end date for fiscalYear as a string in ReturnValue. ReturnValue is only
	/// assigned after GetQ2EndDate returns, so on an MxException the caller gets back the value it
	/// sent in.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessGetQ2EndDate(
		string sLoginString,
		int fiscalYear,
		ref string ReturnValue,
		out ErrorMessage errMsg)
	{
		// Starts as true and is changed only in the catch block, so any call that does not throw
		// reports success.
		bool retVal = true;
		// errMsg is an out parameter and must be assigned on every path, so it is cleared first; a
		// null errMsg together with a true return means success.
		errMsg = null; // if there is an error , this will be set
		try
		{
			// A new access object is built from sLoginString on each call, and none is kept in a
			// field between requests.
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			CampaignAccess campaignAccess = masterComponent.CreateCampaignAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			campaignAccess.PopulateFieldLabels = false;

			// fiscalYear is passed through as given; this method does not check its range.
			ReturnValue = campaignAccess.GetQ2EndDate(
					fiscalYear);
		}
		catch(MxException e)
		{
			// Failure is reported through the bool return and errMsg instead of a SOAP fault, so
			// callers must check the return value before using ReturnValue.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod GetQ2EndDate

	#endregion  // Object CampaignAccess
	#region Object:  ColumnSetupAccess

	#region WebMethod:  GetLoggedInUserKey

	/// <summary>
	/// The only input is the login string, so the key returned is whatever GetLoggedInUserKey
	/// yields for the access object created from that string.
	/// </summary>
	[WebMethod]
	public bool ColumnSetupAccessGetLoggedInUserKey(
		string sLoginString,
		ref string ReturnValue,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null; // if there is an error , this will be set
		try
		{
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			ColumnSetupAccess columnSetupAccess = masterComponent.CreateColumnSetupAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			columnSetupAccess.PopulateFieldLabels = false;

			ReturnValue = columnSetupAccess.GetLoggedInUserKey();
		}
		catch(MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod GetLoggedInUserKey

	#endregion  // Object ColumnSetupAccess
	#region Object:  CurrencyAccess

	#region WebMethod:  CalculateCorporateCurrencyEquivalent

	/// <summary>
	/// Converts dAmount in the currency named by sCurrencyKey using the given effective date. The
	/// date stays a string here and is handed to CalculateCorporateCurrencyEquivalent unparsed, so
	/// any format check happens there.
	/// </summary>
	[WebMethod]
	public bool CurrencyAccessCalculateCorporateCurrencyEquivalent(
		string sLoginString,
		string sCurrencyKey,
		double dAmount,
		string sEffectiveDateTime,
		ref double ReturnValue,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null; // if there is an error , this will be set
		try
		{
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			CurrencyAccess currencyAccess = masterComponent.CreateCurrencyAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			currencyAccess.PopulateFieldLabels = false;

			// The double result overwrites ReturnValue only when the call succeeds.
			ReturnValue = currencyAccess.CalculateCorporateCurrencyEquivalent(
					sCurrencyKey,
					dAmount,
					sEffectiveDateTime);
		}
		catch(MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod CalculateCorporateCurrencyEquivalent

	#endregion  // Object CurrencyAccess
	#region Object:  AbEntryAccess

	#region WebMethod:  IsAddingDuplicatesAllowedForLoggedInUser

	/// <summary>
	/// ReturnValue carries the answer to the duplicate question, while the method's own bool only
	/// says whether the call succeeded. So a true return with ReturnValue false means "succeeded,
	/// duplicates not allowed".
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessIsAddingDuplicatesAllowedForLoggedInUser(
		string sLoginString,
		ref bool ReturnValue,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null; // if there is an error , this will be set
		try
		{
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			AbEntryAccess abEntryAccess = masterComponent.CreateAbEntryAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			abEntryAccess.PopulateFieldLabels = false;

			ReturnValue = abEntryAccess.IsAddingDuplicatesAllowedForLoggedInUser();
		}
		catch(MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod IsAddingDuplicatesAllowedForLoggedInUser

	#endregion  // Object AbEntryAccess
	#region Object:  GroupAccess

	#region WebMethod:  GetGroupListForLoggedInUser

	/// <summary>
	/// Fetches the groups for the login and copies each one into the Group type exposed by this
	/// service.
	/// </summary>
	[WebMethod]
	public bool GroupAccessGetGroupListForLoggedInUser(
		string sLoginString,
		ref Group[] ReturnValue,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null; // if there is an error , this will be set
		try
		{
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			GroupAccess groupAccess = masterComponent.CreateGroupAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			groupAccess.PopulateFieldLabels = false;

			// sLoginString is used twice: once to create the access object and again as the
			// argument to GetGroupListForLoggedInUser.
			GroupList returnValueNET = groupAccess.GetGroupListForLoggedInUser(
					sLoginString);

			// convert returnValueNET to ReturnValue

			ReturnValue = new Group[returnValueNET.Count];
			// The array is sized to the list count, so an empty list gives a zero-length array
			// rather than null. For example, a list of 3 groups fills indices 0 to 2.
			for (int i = 0; i < returnValueNET.Count; i++)
			{
				// Each element is created before its members are written. The assignments below
				// set properties inside InternalGroupId, Name and Id rather than replacing those
				// objects.
				ReturnValue[i] = new Group();
				// The same fifteen properties are copied for InternalGroupId, Name and Id,
				// covering value, key, length limits, option list settings and label data. A
				// property added to that type would have to be added in all three blocks.
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = returnValueNET[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = returnValueNET[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = returnValueNET[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = returnValueNET[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = returnValueNET[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = returnValueNET[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = returnValueNET[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = returnValueNET[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = returnValueNET[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = returnValueNET[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = returnValueNET[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = returnValueNET[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = returnValueNET[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = returnValueNET[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = returnValueNET[i].InternalGroupId.Tag;

				ReturnValue[i].Name.MustBeUserOrGroupKey = returnValueNET[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = returnValueNET[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = returnValueNET[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = returnValueNET[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = returnValueNET[i].Name.Value;
				ReturnValue[i].Name.Key = returnValueNET[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = returnValueNET[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = returnValueNET[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = returnValueNET[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = returnValueNET[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = returnValueNET[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = returnValueNET[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = returnValueNET[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = returnValueNET[i].Name.FieldName;
				ReturnValue[i].Name.Tag = returnValueNET[i].Name.Tag;

				ReturnValue[i].Id.MustBeUserOrGroupKey = returnValueNET[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = returnValueNET[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = returnValueNET[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = returnValueNET[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = returnValueNET[i].Id.Value;
				ReturnValue[i].Id.Key = returnValueNET[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = returnValueNET[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = returnValueNET[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = returnValueNET[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = returnValueNET[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = returnValueNET[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = returnValueNET[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = returnValueNET[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = returnValueNET[i].Id.FieldName;
				ReturnValue[i].Id.Tag = returnValueNET[i].Id.Tag;

				// OwnerAddressBook and Key are plain values on the group, so they are assigned
				// directly.
				ReturnValue[i].OwnerAddressBook = returnValueNET[i].OwnerAddressBook;
				ReturnValue[i].Key = returnValueNET[i].Key;
			}
		}
		catch(MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod GetGroupListForLoggedInUser

	#endregion  // Object GroupAccess
	#region Object:  FavoriteListAccess

	#region WebMethod:  GetDataMachineIdSequenceNumber

	/// <summary>
	/// Has no ReturnValue; the two uint results come back through iDataMachineId and
	/// iSequenceNumber. They are passed by ref straight into GetDataMachineIdSequenceNumber, so
	/// they hold whatever that call leaves in them.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessGetDataMachineIdSequenceNumber(
		string sLoginString,
		string sKeyValue,
		ref uint iDataMachineId,
		ref uint iSequenceNumber,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null; // if there is an error , this will be set
		try
		{
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			FavoriteListAccess favoriteListAccess = masterComponent.CreateFavoriteListAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			favoriteListAccess.PopulateFieldLabels = false;

			favoriteListAccess.GetDataMachineIdSequenceNumber(
					sKeyValue,
					ref iDataMachineId,
					ref iSequenceNumber);
		}
		catch(MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod GetDataMachineIdSequenceNumber

	#endregion  // Object FavoriteListAccess
	#region Object:  CSCaseAccess

	#region WebMethod:  GetQ3EndDate

	/// <summary>
	/// Works the same way as the Q2 method, but goes through a CSCaseAccess object and returns the
	/// Q3 end date for fiscalYear.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessGetQ3EndDate(
		string sLoginString,
		int fiscalYear,
		ref string ReturnValue,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null; // if there is an error , this will be set
		try
		{
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			CSCaseAccess cSCaseAccess = masterComponent.CreateCSCaseAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			cSCaseAccess.PopulateFieldLabels = false;

			ReturnValue = cSCaseAccess.GetQ3EndDate(
					fiscalYear);
		}
		catch(MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod GetQ3EndDate

	#endregion  // Object CSCaseAccess
	#region Object:  AbEntryAccess

	#region WebMethod:  SetDefaultStartupSearchCatalog

	/// <summary>
	/// Returns no data; the caller learns only success or failure through the bool return and
	/// errMsg.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessSetDefaultStartupSearchCatalog(
		string sLoginString,
		string searchCatalogKey,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null; // if there is an error , this will be set
		try
		{
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			AbEntryAccess abEntryAccess = masterComponent.CreateAbEntryAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			abEntryAccess.PopulateFieldLabels = false;

			abEntryAccess.SetDefaultStartupSearchCatalog(
					searchCatalogKey);
		}
		catch(MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod SetDefaultStartupSearchCatalog

	#region WebMethod:  GetMonthName

	/// <summary>
	/// month is a ref parameter that is copied through a local both ways. The month name is
	/// returned in ReturnValue.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessGetMonthName(
		string sLoginString,
		ref FiscalYearStartMonth month,
		ref string ReturnValue,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null; // if there is an error , this will be set
		try
		{
			AddressBookMaster masterComponent = this.GetAddressBookMaster();
			AbEntryAccess abEntryAccess = masterComponent.CreateAbEntryAccess(sLoginString);

			// we never need these for interacting with the system so we turn them off
			abEntryAccess.PopulateFieldLabels = false;

			// The local is typed as Valraria.Data.FiscalYearStartMonth and is passed to
			// GetMonthName by value, not by ref.
			Valraria.Data.FiscalYearStartMonth returnValueNET = month;

			// If GetMonthName throws, neither ReturnValue nor the copy-back to month below is
			// reached, so month keeps the value the caller sent.
			ReturnValue = abEntryAccess.GetMonthName(
					returnValueNET);

			// copy returnValueNET back to month
			month = returnValueNET;
		}
		catch(MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
	#endregion // end WebMethod GetMonthName

	#endregion  // Object AbEntryAccess

	#endregion
	}
