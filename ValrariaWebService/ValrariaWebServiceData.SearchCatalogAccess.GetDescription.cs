/*
 * Exposes a group of SOAP web methods on a partial web service class, each wrapping one call on a
 * Valraria.Data access object. Most methods take the same path: get the address book master,
 * create a typed access object from the caller's login string, set PopulateFieldLabels to false,
 * make one call, and write any result into a ref parameter. A caught MxException becomes an
 * ErrorMessage and a false return value, and any other exception type is not caught here. One
 * method builds its access object directly with no login string. Another converts a list of
 * data-layer field objects into the service's own field types by copying their properties one at a
 * time.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService 
{
	#region Methods
	/// <summary>
	/// Returns the current quarter's start date as a string from an opportunity access object bound
	/// to the caller's login.
	/// </summary>
	[WebMethod]
	public bool OpportunityAccessGetThisQuarterStartDate(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg)
	{
		// The flag starts true and is cleared only in the catch block, so a normal return always
		// reports success.
		bool success = true;
		// The out parameter must be assigned on every path; null here means no error occurred.
		errMsg = null;
		try
		{
			// The master object creates the typed access object, and that access object is tied to
			// sLoginString.
			AddressBookMaster abMaster = GetAddressBookMaster();
			OpportunityAccess access = abMaster.CreateOpportunityAccess(sLoginString);
			// This is set on the access object before any call, and every login-based method in
			// this class does the same.
			access.PopulateFieldLabels=false;
			// This assignment runs only if the call returns. If it throws, the ref parameter keeps
			// the value the caller passed in, so callers should check the bool before reading
			// ReturnValue.
			ReturnValue = access.GetThisQuarterStartDate();
		}
		catch(MxException e)
		{
			success = false;
			// An ErrorMessage is created only on failure and copies the detail and message text
			// from the caught exception.
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		// The bool is the method's status, and any data travels through the ref and out
		// parameters.
		return success;
	}
	/// <summary>
	/// Returns the next quarter's start date as a string, using a customer-service case access
	/// object created from the login string.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessGetNextQuarterStartDate(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			CSCaseAccess access = abMaster.CreateCSCaseAccess(sLoginString);
			access.PopulateFieldLabels=false;
			// The date comes back as a string exactly as the access object returns it, with no
			// parsing or formatting done here.
			ReturnValue = access.GetNextQuarterStartDate();
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Returns the fourth-quarter start date for the given fiscal year from a search catalog access
	/// object. The year is passed through without being checked.
	/// </summary>
	[WebMethod]
	public bool SearchCatalogAccessGetQ4StartDate(string sLoginString,int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			SearchCatalogAccess access = abMaster.CreateSearchCatalogAccess(sLoginString);
			access.PopulateFieldLabels=false;
			ReturnValue = access.GetQ4StartDate(fiscalYear);
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Updates a user's time zone settings. This method has no ReturnValue parameter, so the bool
	/// return is its only result.
	/// </summary>
	[WebMethod]
	public bool UserAccessUpdateUserTimeZoneInfo(string sLoginString,string userKey,string timezoneId,bool autoAjustDaylightSaving,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			UserAccess access = abMaster.CreateUserAccess(sLoginString);
			access.PopulateFieldLabels=false;
			// The key, time zone id and daylight-saving flag are passed straight through, and any
			// check on them happens inside UpdateUserTimeZoneInfo.
			access.UpdateUserTimeZoneInfo(userKey,timezoneId,autoAjustDaylightSaving);
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Converts an amount in the given currency to its corporate currency equivalent as of an
	/// effective date, which is passed as a string.
	/// </summary>
	[WebMethod]
	public bool ResourceAccessCalculateCorporateCurrencyEquivalent(string sLoginString,string sCurrencyKey,double dAmount,string sEffectiveDateTime,ref double ReturnValue,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			ResourceAccess access = abMaster.CreateResourceAccess(sLoginString);
			access.PopulateFieldLabels=false;
			// On an MxException, ReturnValue is never assigned and keeps the caller's incoming
			// double.
			ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey,dAmount,sEffectiveDateTime);
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Returns the second-quarter start date for a fiscal year. Unlike the other methods, it takes
	/// no login string and does not go through the address book master.
	/// </summary>
	[WebMethod]
	public bool MxAbAccessGetQ2StartDate(int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			Valraria.Data.MxAbAccess access = null;
			// The access object is constructed directly with its default constructor, so no login
			// string is involved.
			access = new Valraria.Data.MxAbAccess();
			access.PopulateFieldLabels=false;
			ReturnValue = access.GetQ2StartDate(fiscalYear);
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Sets the logging time zone offset on a task access object. A true result only means that the
	/// setter did not throw an MxException.
	/// </summary>
	[WebMethod]
	public bool TaskAccessSetLoggingTimeZoneOffset(string sLoginString,double value,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			TaskAccess access = abMaster.CreateTaskAccess(sLoginString);
			access.PopulateFieldLabels=false;
			// The access object is a local variable, so the object holding this value is dropped
			// when the method returns.
			access.LoggingTimeZoneOffset = value;
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Reads the user-defined fields for a parent and field key, then rebuilds each data-layer
	/// field as the matching service-side field type so that it can go in the SOAP response.
	/// </summary>
	[WebMethod]
	public bool UdfAccessReadUdfList(string sLoginString,string sParentKey,string sFieldKey,ref MxField[] ReturnValue,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			UdfAccess access = abMaster.CreateUdfAccess(sLoginString);
			access.PopulateFieldLabels=false;
			// The returned list is indexed by position, and the output array keeps that same
			// order.
			Valraria.Data.MxFieldList list = access.ReadUdfList(sParentKey,sFieldKey);
			// The array is sized to the list's count, so an empty list gives an empty array rather
			// than null.
			ReturnValue = new MxField[list.Count];
			for(int i = 0; i< list.Count;i++)
			{
				// A null entry stays null at the same index, so positions still match the source
				// list.
				if(list[i]==null)
				{
					ReturnValue[i] = null;
				}
				else if(list[i].GetType()==typeof(Valraria.Data.MxInteger))
				{
					// The branches compare exact runtime types with GetType, so an instance of a
					// subclass of MxInteger will not match here. It falls through to the generic
					// MxField branch at the end instead.
					ReturnValue[i] = new MxInteger();
					(ReturnValue[i] as MxInteger).Value = (list[i] as Valraria.Data.MxInteger).Value;
					(ReturnValue[i] as MxInteger).MaximumValue = (list[i] as Valraria.Data.MxInteger).MaximumValue;
					(ReturnValue[i] as MxInteger).MinimumValue = (list[i] as Valraria.Data.MxInteger).MinimumValue;
					(ReturnValue[i] as MxInteger).Key = (list[i] as Valraria.Data.MxInteger).Key;
					(ReturnValue[i] as MxInteger).OptionListDefined = (list[i] as Valraria.Data.MxInteger).OptionListDefined;
					(ReturnValue[i] as MxInteger).OptionListExclusive = (list[i] as Valraria.Data.MxInteger).OptionListExclusive;
					(ReturnValue[i] as MxInteger).Mandatory = (list[i] as Valraria.Data.MxInteger).Mandatory;
					(ReturnValue[i] as MxInteger).OptionListId = (list[i] as Valraria.Data.MxInteger).OptionListId;
					(ReturnValue[i] as MxInteger).ResourceId = (list[i] as Valraria.Data.MxInteger).ResourceId;
					(ReturnValue[i] as MxInteger).Modifiable = (list[i] as Valraria.Data.MxInteger).Modifiable;
					(ReturnValue[i] as MxInteger).FieldLabel = (list[i] as Valraria.Data.MxInteger).FieldLabel;
					(ReturnValue[i] as MxInteger).FieldName = (list[i] as Valraria.Data.MxInteger).FieldName;
					(ReturnValue[i] as MxInteger).Tag = (list[i] as Valraria.Data.MxInteger).Tag;
				}
				else if(list[i].GetType()==typeof(Valraria.Data.MxString))
				{
					// A string field copies its user-key and user-or-group-key constraints, its
					// minimum and maximum character counts, and its value, along with the
					// properties that every field type shares.
					ReturnValue[i] = new MxString();
					(ReturnValue[i] as MxString).MustBeUserOrGroupKey = (list[i] as Valraria.Data.MxString).MustBeUserOrGroupKey;
					(ReturnValue[i] as MxString).MustBeUserKey = (list[i] as Valraria.Data.MxString).MustBeUserKey;
					(ReturnValue[i] as MxString).MaximumCharacters = (list[i] as Valraria.Data.MxString).MaximumCharacters;
					(ReturnValue[i] as MxString).MinimumCharacters = (list[i] as Valraria.Data.MxString).MinimumCharacters;
					(ReturnValue[i] as MxString).Value = (list[i] as Valraria.Data.MxString).Value;
					(ReturnValue[i] as MxString).Key = (list[i] as Valraria.Data.MxString).Key;
					(ReturnValue[i] as MxString).OptionListDefined = (list[i] as Valraria.Data.MxString).OptionListDefined;
					(ReturnValue[i] as MxString).OptionListExclusive = (list[i] as Valraria.Data.MxString).OptionListExclusive;
					(ReturnValue[i] as MxString).Mandatory = (list[i] as Valraria.Data.MxString).Mandatory;
					(ReturnValue[i] as MxString).OptionListId = (list[i] as Valraria.Data.MxString).OptionListId;
					(ReturnValue[i] as MxString).ResourceId = (list[i] as Valraria.Data.MxString).ResourceId;
					(ReturnValue[i] as MxString).Modifiable = (list[i] as Valraria.Data.MxString).Modifiable;
					(ReturnValue[i] as MxString).FieldLabel = (list[i] as Valraria.Data.MxString).FieldLabel;
					(ReturnValue[i] as MxString).FieldName = (list[i] as Valraria.Data.MxString).FieldName;
					(ReturnValue[i] as MxString).Tag = (list[i] as Valraria.Data.MxString).Tag;
				}
				else if(list[i].GetType()==typeof(Valraria.Data.MxBoolean))
				{
					// A boolean field carries only its value beyond the common properties.
					ReturnValue[i] = new MxBoolean();
					(ReturnValue[i] as MxBoolean).Value = (list[i] as Valraria.Data.MxBoolean).Value;
					(ReturnValue[i] as MxBoolean).Key = (list[i] as Valraria.Data.MxBoolean).Key;
					(ReturnValue[i] as MxBoolean).OptionListDefined = (list[i] as Valraria.Data.MxBoolean).OptionListDefined;
					(ReturnValue[i] as MxBoolean).OptionListExclusive = (list[i] as Valraria.Data.MxBoolean).OptionListExclusive;
					(ReturnValue[i] as MxBoolean).Mandatory = (list[i] as Valraria.Data.MxBoolean).Mandatory;
					(ReturnValue[i] as MxBoolean).OptionListId = (list[i] as Valraria.Data.MxBoolean).OptionListId;
					(ReturnValue[i] as MxBoolean).ResourceId = (list[i] as Valraria.Data.MxBoolean).ResourceId;
					(ReturnValue[i] as MxBoolean).Modifiable = (list[i] as Valraria.Data.MxBoolean).Modifiable;
					(ReturnValue[i] as MxBoolean).FieldLabel = (list[i] as Valraria.Data.MxBoolean).FieldLabel;
					(ReturnValue[i] as MxBoolean).FieldName = (list[i] as Valraria.Data.MxBoolean).FieldName;
					(ReturnValue[i] as MxBoolean).Tag = (list[i] as Valraria.Data.MxBoolean).Tag;
				}
				else if(list[i].GetType()==typeof(Valraria.Data.MxDouble))
				{
					// A double field copies DecimalPlaces and its minimum and maximum range
					// together with the value.
					ReturnValue[i] = new MxDouble();
					(ReturnValue[i] as MxDouble).DecimalPlaces = (list[i] as Valraria.Data.MxDouble).DecimalPlaces;
					(ReturnValue[i] as MxDouble).MaximumValue = (list[i] as Valraria.Data.MxDouble).MaximumValue;
					(ReturnValue[i] as MxDouble).MinimumValue = (list[i] as Valraria.Data.MxDouble).MinimumValue;
					(ReturnValue[i] as MxDouble).Value = (list[i] as Valraria.Data.MxDouble).Value;
					(ReturnValue[i] as MxDouble).Key = (list[i] as Valraria.Data.MxDouble).Key;
					(ReturnValue[i] as MxDouble).OptionListDefined = (list[i] as Valraria.Data.MxDouble).OptionListDefined;
					(ReturnValue[i] as MxDouble).OptionListExclusive = (list[i] as Valraria.Data.MxDouble).OptionListExclusive;
					(ReturnValue[i] as MxDouble).Mandatory = (list[i] as Valraria.Data.MxDouble).Mandatory;
					(ReturnValue[i] as MxDouble).OptionListId = (list[i] as Valraria.Data.MxDouble).OptionListId;
					(ReturnValue[i] as MxDouble).ResourceId = (list[i] as Valraria.Data.MxDouble).ResourceId;
					(ReturnValue[i] as MxDouble).Modifiable = (list[i] as Valraria.Data.MxDouble).Modifiable;
					(ReturnValue[i] as MxDouble).FieldLabel = (list[i] as Valraria.Data.MxDouble).FieldLabel;
					(ReturnValue[i] as MxDouble).FieldName = (list[i] as Valraria.Data.MxDouble).FieldName;
					(ReturnValue[i] as MxDouble).Tag = (list[i] as Valraria.Data.MxDouble).Tag;
				}
				else if(list[i].GetType()==typeof(Valraria.Data.MxDateTime))
				{
					// The three pattern properties are read from static members of the data-layer
					// MxDateTime class, not from the list entry. Every date-time entry in one
					// response therefore gets the same patterns, while the null flag, date, time
					// and value come from the entry itself.
					ReturnValue[i] = new MxDateTime();
					(ReturnValue[i] as MxDateTime).NullPossible = (list[i] as Valraria.Data.MxDateTime).NullPossible;
					(ReturnValue[i] as MxDateTime).TimeValue = (list[i] as Valraria.Data.MxDateTime).TimeValue;
					(ReturnValue[i] as MxDateTime).DateValue = (list[i] as Valraria.Data.MxDateTime).DateValue;
					(ReturnValue[i] as MxDateTime).Value = (list[i] as Valraria.Data.MxDateTime).Value;
					(ReturnValue[i] as MxDateTime).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
					(ReturnValue[i] as MxDateTime).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
					(ReturnValue[i] as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
					(ReturnValue[i] as MxDateTime).Key = (list[i] as Valraria.Data.MxDateTime).Key;
					(ReturnValue[i] as MxDateTime).OptionListDefined = (list[i] as Valraria.Data.MxDateTime).OptionListDefined;
					(ReturnValue[i] as MxDateTime).OptionListExclusive = (list[i] as Valraria.Data.MxDateTime).OptionListExclusive;
					(ReturnValue[i] as MxDateTime).Mandatory = (list[i] as Valraria.Data.MxDateTime).Mandatory;
					(ReturnValue[i] as MxDateTime).OptionListId = (list[i] as Valraria.Data.MxDateTime).OptionListId;
					(ReturnValue[i] as MxDateTime).ResourceId = (list[i] as Valraria.Data.MxDateTime).ResourceId;
					(ReturnValue[i] as MxDateTime).Modifiable = (list[i] as Valraria.Data.MxDateTime).Modifiable;
					(ReturnValue[i] as MxDateTime).FieldLabel = (list[i] as Valraria.Data.MxDateTime).FieldLabel;
					(ReturnValue[i] as MxDateTime).FieldName = (list[i] as Valraria.Data.MxDateTime).FieldName;
					(ReturnValue[i] as MxDateTime).Tag = (list[i] as Valraria.Data.MxDateTime).Tag;
				}
				else if(list[i].GetType()==typeof(Valraria.Data.MxLong))
				{
					// A long field copies its value range and value along with the common
					// properties, in the same way as the integer branch.
					ReturnValue[i] = new MxLong();
					(ReturnValue[i] as MxLong).MaximumValue = (list[i] as Valraria.Data.MxLong).MaximumValue;
					(ReturnValue[i] as MxLong).MinimumValue = (list[i] as Valraria.Data.MxLong).MinimumValue;
					(ReturnValue[i] as MxLong).Value = (list[i] as Valraria.Data.MxLong).Value;
					(ReturnValue[i] as MxLong).Key = (list[i] as Valraria.Data.MxLong).Key;
					(ReturnValue[i] as MxLong).OptionListDefined = (list[i] as Valraria.Data.MxLong).OptionListDefined;
					(ReturnValue[i] as MxLong).OptionListExclusive = (list[i] as Valraria.Data.MxLong).OptionListExclusive;
					(ReturnValue[i] as MxLong).Mandatory = (list[i] as Valraria.Data.MxLong).Mandatory;
					(ReturnValue[i] as MxLong).OptionListId = (list[i] as Valraria.Data.MxLong).OptionListId;
					(ReturnValue[i] as MxLong).ResourceId = (list[i] as Valraria.Data.MxLong).ResourceId;
					(ReturnValue[i] as MxLong).Modifiable = (list[i] as Valraria.Data.MxLong).Modifiable;
					(ReturnValue[i] as MxLong).FieldLabel = (list[i] as Valraria.Data.MxLong).FieldLabel;
					(ReturnValue[i] as MxLong).FieldName = (list[i] as Valraria.Data.MxLong).FieldName;
					(ReturnValue[i] as MxLong).Tag = (list[i] as Valraria.Data.MxLong).Tag;
				}
				else if(list[i].GetType()==typeof(Valraria.Data.MxTable))
				{
					// The output table gets a new Option array sized to the source table's item
					// count before the loop fills it.
					ReturnValue[i] = new MxTable();
					(ReturnValue[i] as MxTable).Items = new Option[(list[i] as Valraria.Data.MxTable).Items.Count];
					// Each option is rebuilt as a new Option with its fields copied one at a time.
					// For example, a source table with 3 items gives an Items array of length 3
					// with new Option objects at indexes 0 to 2.
					for(int j = 0; j< (list[i] as Valraria.Data.MxTable).Items.Count;j++)
					{
						(ReturnValue[i] as MxTable).Items[j] = new Option();
						(ReturnValue[i] as MxTable).Items[j].Tag = (list[i] as Valraria.Data.MxTable).Items[j].Tag;
						(ReturnValue[i] as MxTable).Items[j].Default = (list[i] as Valraria.Data.MxTable).Items[j].Default;
						(ReturnValue[i] as MxTable).Items[j].Inactive = (list[i] as Valraria.Data.MxTable).Items[j].Inactive;
						(ReturnValue[i] as MxTable).Items[j].AlternateSortValue = (list[i] as Valraria.Data.MxTable).Items[j].AlternateSortValue;
						(ReturnValue[i] as MxTable).Items[j].FieldValue = (list[i] as Valraria.Data.MxTable).Items[j].FieldValue;
						(ReturnValue[i] as MxTable).Items[j].DisplayValue = (list[i] as Valraria.Data.MxTable).Items[j].DisplayValue;
						(ReturnValue[i] as MxTable).Items[j].InternalOptionListId = (list[i] as Valraria.Data.MxTable).Items[j].InternalOptionListId;
						(ReturnValue[i] as MxTable).Items[j].OptionListId = (list[i] as Valraria.Data.MxTable).Items[j].OptionListId;
						(ReturnValue[i] as MxTable).Items[j].OwnerAddressBook = (list[i] as Valraria.Data.MxTable).Items[j].OwnerAddressBook;
						(ReturnValue[i] as MxTable).Items[j].Key = (list[i] as Valraria.Data.MxTable).Items[j].Key;
					}
					(ReturnValue[i] as MxTable).Key = (list[i] as Valraria.Data.MxTable).Key;
					(ReturnValue[i] as MxTable).OptionListDefined = (list[i] as Valraria.Data.MxTable).OptionListDefined;
					(ReturnValue[i] as MxTable).OptionListExclusive = (list[i] as Valraria.Data.MxTable).OptionListExclusive;
					(ReturnValue[i] as MxTable).Mandatory = (list[i] as Valraria.Data.MxTable).Mandatory;
					(ReturnValue[i] as MxTable).OptionListId = (list[i] as Valraria.Data.MxTable).OptionListId;
					(ReturnValue[i] as MxTable).ResourceId = (list[i] as Valraria.Data.MxTable).ResourceId;
					(ReturnValue[i] as MxTable).Modifiable = (list[i] as Valraria.Data.MxTable).Modifiable;
					(ReturnValue[i] as MxTable).FieldLabel = (list[i] as Valraria.Data.MxTable).FieldLabel;
					(ReturnValue[i] as MxTable).FieldName = (list[i] as Valraria.Data.MxTable).FieldName;
					(ReturnValue[i] as MxTable).Tag = (list[i] as Valraria.Data.MxTable).Tag;
				}
				else
				{
					// Any other runtime type, including subclasses of the types above, is copied
					// as a plain MxField. Only the shared properties such as key, label, name and
					// option-list settings are kept, and no type-specific value is kept.
					ReturnValue[i]=new MxField();
					ReturnValue[i].Key = list[i].Key;
					ReturnValue[i].OptionListDefined = list[i].OptionListDefined;
					ReturnValue[i].OptionListExclusive = list[i].OptionListExclusive;
					ReturnValue[i].Mandatory = list[i].Mandatory;
					ReturnValue[i].OptionListId = list[i].OptionListId;
					ReturnValue[i].ResourceId = list[i].ResourceId;
					ReturnValue[i].Modifiable = list[i].Modifiable;
					ReturnValue[i].FieldLabel = list[i].FieldLabel;
					ReturnValue[i].FieldName = list[i].FieldName;
					// Tag is the last property this fallback copies. The list of shared properties
					// here matches the shared properties copied at the end of each typed branch
					// above.
					ReturnValue[i].Tag = list[i].Tag;
				}
			}
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Returns the description string for the search catalog entry identified by sSearchCatalogKey,
	/// using the caller's login.
	/// </summary>
	[WebMethod]
	public bool SearchCatalogAccessGetDescription(string sLoginString,string sSearchCatalogKey,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			SearchCatalogAccess access = abMaster.CreateSearchCatalogAccess(sLoginString);
			access.PopulateFieldLabels=false;
			// The key is passed without a null or empty check, so any check on it happens in
			// GetDescription.
			ReturnValue = access.GetDescription(sSearchCatalogKey);
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Returns the fourth-quarter end date for the given fiscal year, using a favorite list access
	/// object.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessGetQ4EndDate(string sLoginString,int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			FavoriteListAccess access = abMaster.CreateFavoriteListAccess(sLoginString);
			access.PopulateFieldLabels=false;
			ReturnValue = access.GetQ4EndDate(fiscalYear);
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	/// <summary>
	/// Returns the first-quarter end date for the given fiscal year, using a coloring rule access
	/// object, and follows the same error handling as every other method here.
	/// </summary>
	[WebMethod]
	public bool ColoringRuleAccessGetQ1EndDate(string sLoginString,int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			ColoringRuleAccess access = abMaster.CreateColoringRuleAccess(sLoginString);
			access.PopulateFieldLabels=false;
			// On success the date string replaces the caller's ReturnValue, and on an MxException
			// that value is left unchanged.
			ReturnValue = access.GetQ1EndDate(fiscalYear);
		}
		catch(MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	#endregion
}
