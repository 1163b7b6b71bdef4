/*
 * Exposes data-layer operations as web methods that all follow one pattern. Each call gets the
 * AddressBookMaster from GetAddressBookMaster, creates an access object for the caller's login
 * string, clears PopulateFieldLabels, runs a single operation and hands any result back through
 * ref parameters. An MxException becomes a false return plus an ErrorMessage in the out parameter;
 * other exception types are not caught and leave the method. The methods share no state beyond
 * what GetAddressBookMaster returns, so they can be called in any order.
 */
using System.Web;
using System.Collections;
using Valraria.Data;
using System.Web.Services;
using System.Data.SqlClient;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Saves a fiscal year start month for the login's appointments. The caller's value is cast to
	/// Valraria.Data.FiscalYearStartMonth, saved, then assigned back to the ref parameter, so the
	/// caller receives the object that was passed to the save.
	/// </summary>
	[WebMethod]
	public bool AppointmentAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
	{
		// Starts as success; only the MxException handler sets it to false.
		bool bSuccessful = true;
		// An out parameter must be assigned on every path, and null here is how callers see that
		// no error occurred.
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster sab = GetAddressBookMaster();
			// The login string goes to the factory unchanged, and the access object it returns
			// does the work for that login.
			AppointmentAccess oAppointmentAccess = sab.CreateAppointmentAccess(sLoginString);
			oAppointmentAccess.PopulateFieldLabels = false;
			Valraria.Data.FiscalYearStartMonth mxStartMonth = (Valraria.Data.FiscalYearStartMonth) startMonth;
			oAppointmentAccess.SaveFiscalYearStartMonth(mxStartMonth);
			// Runs only when the save did not throw, so on an MxException startMonth still holds
			// the caller's original argument.
			startMonth = mxStartMonth;
		}
		catch (MxException e)
		{
			bSuccessful = false;
			// A new ErrorMessage is built only on failure, carrying the exception's detail and
			// message text to the client.
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bSuccessful;
	}

	/// <summary>
	/// Sets the login's default startup favorite list from a key and returns only success or
	/// failure, with no data.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessSetDefaultStartupFavoriteList(string sLoginString, string favoriteListKey, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster sab = GetAddressBookMaster();
			AbEntryAccess oAbEntryAccess = sab.CreateAbEntryAccess(sLoginString);
			oAbEntryAccess.PopulateFieldLabels = false;
			// The key is passed through as given; any check for an empty or unknown key belongs to
			// the data layer.
			oAbEntryAccess.SetDefaultStartupFavoriteList(favoriteListKey);
		}
		catch (MxException e)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bSuccessful;
	}

	/// <summary>
	/// Fills ReturnValue with the last quarter end date as a string, in whatever format the
	/// favorite list access object produces.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster sab = GetAddressBookMaster();
			FavoriteListAccess oFavoriteListAccess = sab.CreateFavoriteListAccess(sLoginString);
			oFavoriteListAccess.PopulateFieldLabels = false;
			// ReturnValue is assigned only when the call returns, so after an MxException the
			// caller's string is left unchanged.
			ReturnValue = oFavoriteListAccess.GetLastQuarterEndDate();
		}
		catch (MxException e)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bSuccessful;
	}

	/// <summary>
	/// Writes one user-defined field value, identified by field key and parent key, passing the
	/// separator through with the value.
	/// </summary>
	[WebMethod]
	public bool UdfAccessSetFieldValue(string sLoginString, string sFieldKey, string sParentKey, string value, string sSeparator, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster sab = GetAddressBookMaster();
			UdfAccess oUdfAccess = sab.CreateUdfAccess(sLoginString);
			oUdfAccess.PopulateFieldLabels = false;
			// All four arguments reach the data layer untouched, so how the separator is applied
			// to the value depends on SetFieldValue.
			oUdfAccess.SetFieldValue(sFieldKey, sParentKey, value, sSeparator);
		}
		catch (MxException e)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bSuccessful;
	}

	/// <summary>
	/// Reads departments and divisions into two caller-supplied lists that are passed by reference.
	/// </summary>
	[WebMethod]
	public bool OptionAccessReadDepartmentsAndDivisions(string sLoginString, ref ArrayList Departments, ref ArrayList Divisions, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster sab = GetAddressBookMaster();
			OptionAccess oOptionAccess = sab.CreateOptionAccess(sLoginString);
			oOptionAccess.PopulateFieldLabels = false;
			// Both lists go straight to the data layer by reference, so anything it assigns or
			// adds reaches the caller, and the catch block does not restore them if the read fails
			// partway.
			oOptionAccess.ReadDepartmentsAndDivisions(ref Departments, ref Divisions);
		}
		catch (MxException e)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bSuccessful;
	}

	/// <summary>
	/// Does the same work as FavoriteListAccessGetLastQuarterEndDate, but gets the date from a
	/// DetailFieldAccess object.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster sab = GetAddressBookMaster();
			DetailFieldAccess oDetailFieldAccess = sab.CreateDetailFieldAccess(sLoginString);
			oDetailFieldAccess.PopulateFieldLabels = false;
			// If this throws, ReturnValue keeps the caller's original string.
			ReturnValue = oDetailFieldAccess.GetLastQuarterEndDate();
		}
		catch (MxException e)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bSuccessful;
	}

	/// <summary>
	/// Reads the opportunity column setups and copies each data-layer ColumnSetup, field by field,
	/// into a new array of the web-facing ColumnSetup type.
	/// </summary>
	[WebMethod]
	public bool ColumnSetupAccessReadOpportunityColumnSetupList(string sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster sab = GetAddressBookMaster();
			ColumnSetupAccess oColumnSetupAccess = sab.CreateColumnSetupAccess(sLoginString);
			oColumnSetupAccess.PopulateFieldLabels = false;
			// ReturnValue is replaced only after this read returns, so if it throws, the caller
			// keeps the array it passed in.
			Valraria.Data.ColumnSetupList _ColumnSetupList = oColumnSetupAccess.ReadOpportunityColumnSetupList();
			// The array is sized to the list's Count, so an empty list yields a zero-length array
			// rather than null.
			ReturnValue = new ColumnSetup[_ColumnSetupList.Count];
			for (int i = 0; i < _ColumnSetupList.Count; i++)
			{
				// The assignments below write straight into Name, ObjectType, LastModifyDate,
				// Owner, ReadAccess and ColumnSetupId, so they need those members to be usable as
				// soon as a ColumnSetup is constructed.
				ReturnValue[i] = new ColumnSetup();
				// Name, Owner and ReadAccess are copied with the same set of text-field
				// properties, including character limits and the user or group key flags.
				ReturnValue[i].Name.MustBeUserOrGroupKey = _ColumnSetupList[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = _ColumnSetupList[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = _ColumnSetupList[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = _ColumnSetupList[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = _ColumnSetupList[i].Name.Value;
				ReturnValue[i].Name.Key = _ColumnSetupList[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = _ColumnSetupList[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = _ColumnSetupList[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = _ColumnSetupList[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = _ColumnSetupList[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = _ColumnSetupList[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = _ColumnSetupList[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = _ColumnSetupList[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = _ColumnSetupList[i].Name.FieldName;
				ReturnValue[i].Name.Tag = _ColumnSetupList[i].Name.Tag;
				// ObjectType and ColumnSetupId use the numeric shape, with Value plus MaximumValue
				// and MinimumValue bounds instead of character limits.
				ReturnValue[i].ObjectType.Value = _ColumnSetupList[i].ObjectType.Value;
				ReturnValue[i].ObjectType.MaximumValue = _ColumnSetupList[i].ObjectType.MaximumValue;
				ReturnValue[i].ObjectType.MinimumValue = _ColumnSetupList[i].ObjectType.MinimumValue;
				ReturnValue[i].ObjectType.Key = _ColumnSetupList[i].ObjectType.Key;
				ReturnValue[i].ObjectType.OptionListDefined = _ColumnSetupList[i].ObjectType.OptionListDefined;
				ReturnValue[i].ObjectType.OptionListExclusive = _ColumnSetupList[i].ObjectType.OptionListExclusive;
				ReturnValue[i].ObjectType.Mandatory = _ColumnSetupList[i].ObjectType.Mandatory;
				ReturnValue[i].ObjectType.OptionListId = _ColumnSetupList[i].ObjectType.OptionListId;
				ReturnValue[i].ObjectType.ResourceId = _ColumnSetupList[i].ObjectType.ResourceId;
				ReturnValue[i].ObjectType.Modifiable = _ColumnSetupList[i].ObjectType.Modifiable;
				ReturnValue[i].ObjectType.FieldLabel = _ColumnSetupList[i].ObjectType.FieldLabel;
				ReturnValue[i].ObjectType.FieldName = _ColumnSetupList[i].ObjectType.FieldName;
				ReturnValue[i].ObjectType.Tag = _ColumnSetupList[i].ObjectType.Tag;
				// LastModifyDate copies its null flag and its separate time, date and combined
				// values from the source item.
				ReturnValue[i].LastModifyDate.NullPossible = _ColumnSetupList[i].LastModifyDate.NullPossible;
				ReturnValue[i].LastModifyDate.TimeValue = _ColumnSetupList[i].LastModifyDate.TimeValue;
				ReturnValue[i].LastModifyDate.DateValue = _ColumnSetupList[i].LastModifyDate.DateValue;
				ReturnValue[i].LastModifyDate.Value = _ColumnSetupList[i].LastModifyDate.Value;
				// The three patterns come from static members of Valraria.Data.MxDateTime rather
				// than from the list item, so every element gets the same patterns.
				ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].LastModifyDate.Key = _ColumnSetupList[i].LastModifyDate.Key;
				ReturnValue[i].LastModifyDate.OptionListDefined = _ColumnSetupList[i].LastModifyDate.OptionListDefined;
				ReturnValue[i].LastModifyDate.OptionListExclusive = _ColumnSetupList[i].LastModifyDate.OptionListExclusive;
				ReturnValue[i].LastModifyDate.Mandatory = _ColumnSetupList[i].LastModifyDate.Mandatory;
				ReturnValue[i].LastModifyDate.OptionListId = _ColumnSetupList[i].LastModifyDate.OptionListId;
				ReturnValue[i].LastModifyDate.ResourceId = _ColumnSetupList[i].LastModifyDate.ResourceId;
				ReturnValue[i].LastModifyDate.Modifiable = _ColumnSetupList[i].LastModifyDate.Modifiable;
				ReturnValue[i].LastModifyDate.FieldLabel = _ColumnSetupList[i].LastModifyDate.FieldLabel;
				ReturnValue[i].LastModifyDate.FieldName = _ColumnSetupList[i].LastModifyDate.FieldName;
				ReturnValue[i].LastModifyDate.Tag = _ColumnSetupList[i].LastModifyDate.Tag;
				ReturnValue[i].Owner.MustBeUserOrGroupKey = _ColumnSetupList[i].Owner.MustBeUserOrGroupKey;
				ReturnValue[i].Owner.MustBeUserKey = _ColumnSetupList[i].Owner.MustBeUserKey;
				ReturnValue[i].Owner.MaximumCharacters = _ColumnSetupList[i].Owner.MaximumCharacters;
				ReturnValue[i].Owner.MinimumCharacters = _ColumnSetupList[i].Owner.MinimumCharacters;
				ReturnValue[i].Owner.Value = _ColumnSetupList[i].Owner.Value;
				ReturnValue[i].Owner.Key = _ColumnSetupList[i].Owner.Key;
				ReturnValue[i].Owner.OptionListDefined = _ColumnSetupList[i].Owner.OptionListDefined;
				ReturnValue[i].Owner.OptionListExclusive = _ColumnSetupList[i].Owner.OptionListExclusive;
				ReturnValue[i].Owner.Mandatory = _ColumnSetupList[i].Owner.Mandatory;
				ReturnValue[i].Owner.OptionListId = _ColumnSetupList[i].Owner.OptionListId;
				ReturnValue[i].Owner.ResourceId = _ColumnSetupList[i].Owner.ResourceId;
				ReturnValue[i].Owner.Modifiable = _ColumnSetupList[i].Owner.Modifiable;
				ReturnValue[i].Owner.FieldLabel = _ColumnSetupList[i].Owner.FieldLabel;
				ReturnValue[i].Owner.FieldName = _ColumnSetupList[i].Owner.FieldName;
				ReturnValue[i].Owner.Tag = _ColumnSetupList[i].Owner.Tag;
				ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = _ColumnSetupList[i].ReadAccess.MustBeUserOrGroupKey;
				ReturnValue[i].ReadAccess.MustBeUserKey = _ColumnSetupList[i].ReadAccess.MustBeUserKey;
				ReturnValue[i].ReadAccess.MaximumCharacters = _ColumnSetupList[i].ReadAccess.MaximumCharacters;
				ReturnValue[i].ReadAccess.MinimumCharacters = _ColumnSetupList[i].ReadAccess.MinimumCharacters;
				ReturnValue[i].ReadAccess.Value = _ColumnSetupList[i].ReadAccess.Value;
				ReturnValue[i].ReadAccess.Key = _ColumnSetupList[i].ReadAccess.Key;
				ReturnValue[i].ReadAccess.OptionListDefined = _ColumnSetupList[i].ReadAccess.OptionListDefined;
				ReturnValue[i].ReadAccess.OptionListExclusive = _ColumnSetupList[i].ReadAccess.OptionListExclusive;
				ReturnValue[i].ReadAccess.Mandatory = _ColumnSetupList[i].ReadAccess.Mandatory;
				ReturnValue[i].ReadAccess.OptionListId = _ColumnSetupList[i].ReadAccess.OptionListId;
				ReturnValue[i].ReadAccess.ResourceId = _ColumnSetupList[i].ReadAccess.ResourceId;
				ReturnValue[i].ReadAccess.Modifiable = _ColumnSetupList[i].ReadAccess.Modifiable;
				ReturnValue[i].ReadAccess.FieldLabel = _ColumnSetupList[i].ReadAccess.FieldLabel;
				ReturnValue[i].ReadAccess.FieldName = _ColumnSetupList[i].ReadAccess.FieldName;
				ReturnValue[i].ReadAccess.Tag = _ColumnSetupList[i].ReadAccess.Tag;
				ReturnValue[i].ColumnSetupId.Value = _ColumnSetupList[i].ColumnSetupId.Value;
				ReturnValue[i].ColumnSetupId.MaximumValue = _ColumnSetupList[i].ColumnSetupId.MaximumValue;
				ReturnValue[i].ColumnSetupId.MinimumValue = _ColumnSetupList[i].ColumnSetupId.MinimumValue;
				ReturnValue[i].ColumnSetupId.Key = _ColumnSetupList[i].ColumnSetupId.Key;
				ReturnValue[i].ColumnSetupId.OptionListDefined = _ColumnSetupList[i].ColumnSetupId.OptionListDefined;
				ReturnValue[i].ColumnSetupId.OptionListExclusive = _ColumnSetupList[i].ColumnSetupId.OptionListExclusive;
				ReturnValue[i].ColumnSetupId.Mandatory = _ColumnSetupList[i].ColumnSetupId.Mandatory;
				ReturnValue[i].ColumnSetupId.OptionListId = _ColumnSetupList[i].ColumnSetupId.OptionListId;
				ReturnValue[i].ColumnSetupId.ResourceId = _ColumnSetupList[i].ColumnSetupId.ResourceId;
				ReturnValue[i].ColumnSetupId.Modifiable = _ColumnSetupList[i].ColumnSetupId.Modifiable;
				ReturnValue[i].ColumnSetupId.FieldLabel = _ColumnSetupList[i].ColumnSetupId.FieldLabel;
				ReturnValue[i].ColumnSetupId.FieldName = _ColumnSetupList[i].ColumnSetupId.FieldName;
				ReturnValue[i].ColumnSetupId.Tag = _ColumnSetupList[i].ColumnSetupId.Tag;
				// The top-level scalar members are copied last, after all nested field objects are
				// filled.
				ReturnValue[i].DisplayValue = _ColumnSetupList[i].DisplayValue;
				// This is taken from a static member of Valraria.Data.ColumnSetup, so every
				// element carries the same key whatever its source item holds.
				ReturnValue[i].QuotasViewColumnSetupKey = Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey;
				ReturnValue[i].OwnerAddressBook = _ColumnSetupList[i].OwnerAddressBook;
				ReturnValue[i].Key = _ColumnSetupList[i].Key;
			}
		}
		catch (MxException e)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		// True means the operation finished and every ref result is set; false means errMsg
		// describes the MxException.
		return bSuccessful;
	}
}
