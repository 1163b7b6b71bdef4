/*
 * Exposes several web methods on a partial web service class, and each one follows the same path:
 * get the address book master, create an access object for the caller's login string, switch off
 * field label population, make one data call, then return the outcome. Failures of type
 * MxException come back as a false return with an ErrorMessage out parameter rather than as a SOAP
 * fault, while any other exception type propagates out of the method. Most methods hand back a
 * single string or round-trip a single value. The coloring rule insert copies client fields into a
 * fresh data object, inserts it, and then copies the resulting values and field metadata back into
 * the ref parameter.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData: System.Web.Services.WebService
{
	/// <summary>
	/// Saves the start date of the Fiscal Year. (Global Configuration utility)
	/// </summary>
	/// <param name="sLoginString">Valraria server-integrated login credentials.</param>
	/// <param name="startMonth">start month for fiscalyear (1-12)</param>
    /// <param name="errMsg">ErrorMessage object, describing exception</param>
	/// <returns>bool indicating failure or success</returns>
	[WebMethod]
	public bool CustomAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, 
		out ErrorMessage errMsg)
	{
		// success starts true and only the catch block turns it false. errMsg is set to null first
		// because an out parameter must be assigned on every path, so a successful call always
		// returns a null errMsg.
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			CustomAccess objAccess = ab.CreateCustomAccess(sLoginString);
			// Like every method here, this configures the access object before it does any work,
			// so the setting applies to the data call that follows.
			objAccess.PopulateFieldLabels = false;

			// The web service type and the Valraria.Data type share a name; this explicit cast
			// converts between them. The value is saved and then cast back into the ref parameter,
			// so the client receives whatever state the data object has after the save.
			Valraria.Data.FiscalYearStartMonth dataObject = (Valraria.Data.FiscalYearStartMonth) startMonth;
			// If the save throws MxException, the cast back below is skipped and the ref parameter
			// keeps exactly the value the client sent.
			objAccess.SaveFiscalYearStartMonth(dataObject);
            startMonth = (FiscalYearStartMonth)dataObject;
		}
		catch (Valraria.Data.MxException ex)
		{
			// Only the two text members of the exception reach the client. The exception object
			// itself and its stack are not returned.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Returns the database server of the logged-in session.
	/// </summary>
	/// <param name="sLoginString">Valraria server-integrated login credentials.</param>
	/// <param name="ReturnValue">Returned value by server.</param>
    /// <param name="errMsg">ErrorMessage object, describing exception</param>
	/// <returns>bool indicating failure or success</returns>
	[WebMethod]
	public bool NewsItemAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue,
		out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			NewsItemAccess objAccess = ab.CreateNewsItemAccess(sLoginString);
			objAccess.PopulateFieldLabels = false;

			// ReturnValue is assigned only when the call succeeds. Because it is a ref parameter,
			// a failed call returns whatever string the client passed in, so callers should check
			// the bool result before trusting it.
			ReturnValue = objAccess.GetLoggedInDbServer();
		}
		catch (Valraria.Data.MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Gets the Q1 End Date for a given Fiscal Year.
	/// </summary>
	/// <param name="sLoginString">Valraria server-integrated login credentials.</param>
	/// <param name="fiscalYear">Fiscal Year to find ending date for.</param>
	/// <param name="ReturnValue">Returned value by server.</param>
    /// <param name="errMsg">ErrorMessage object, describing exception</param>
	/// <returns>bool indicating failure or success</returns>
	[WebMethod]
	public bool AppointmentAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue,
		out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			AppointmentAccess objAccess = ab.CreateAppointmentAccess(sLoginString);
			objAccess.PopulateFieldLabels = false;

			// fiscalYear is passed through without any range check here, so validation of odd
			// values such as 0 or negative years is left to the access object. The date comes back
			// as a string, and its format is decided by the access object.
			ReturnValue = objAccess.GetQ1EndDate(fiscalYear);
		}
		catch (Valraria.Data.MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Gets the last quarter's start date.
	/// </summary>
	/// <param name="sLoginString">Valraria server-integrated login credentials.</param>
	/// <param name="ReturnValue">Returned value by server.</param>
    /// <param name="errMsg">ErrorMessage object, describing exception</param>
	/// <returns>bool indicating failure or success</returns>
	[WebMethod]
	public bool NewsItemAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue,
		out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			NewsItemAccess objAccess = ab.CreateNewsItemAccess(sLoginString);
			objAccess.PopulateFieldLabels = false;

			// Takes no fiscal year and depends only on the session behind the login string. As
			// with the other getters, a failure leaves ReturnValue as the client sent it.
			ReturnValue = objAccess.GetLastQuarterStartDate();
		}
		catch (Valraria.Data.MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Gets the Q2 Start Date for a given Fiscal Year.
	/// </summary>
	/// <param name="sLoginString">Valraria server-integrated login credentials.</param>
	/// <param name="fiscalYear">Fiscal Year to find starting date for.</param>
	/// <param name="ReturnValue">Returned value by server.</param>
    /// <param name="errMsg">ErrorMessage object, describing exception</param>
	/// <returns>bool indicating failure or success</returns>
	[WebMethod]
	public bool NoteAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue,
		out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			NoteAccess objAccess = ab.CreateNoteAccess(sLoginString);
			objAccess.PopulateFieldLabels = false;

			// Same shape as the Q1 getter, but this method goes through a note access object
			// created from the same login string.
			ReturnValue = objAccess.GetQ2StartDate(fiscalYear);
		}
		catch (Valraria.Data.MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Inserts a Coloring Rule object.
	/// </summary>
	/// <param name="sLoginString">Valraria server-integrated login credentials.</param>
	/// <param name="pColoringRule">ColoringRule (web service) object to insert.</param>
    /// <param name="ParentKey">Parent Object Key</param>
    /// <param name="errMsg">ErrorMessage object, describing exception</param>
	/// <returns>bool indicating failure or success</returns>
	[WebMethod]
	public bool ColoringRuleAccessInsert(string sLoginString, ref ColoringRule pColoringRule, string ParentKey,
		out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster ab = GetAddressBookMaster();
			ColoringRuleAccess objAccess = ab.CreateColoringRuleAccess(sLoginString);
			objAccess.PopulateFieldLabels = false;

            // The new data object is built from ParentKey, and its Modifiable flags decide which
            // client fields are copied at all. Any field it reports as not modifiable keeps its
            // constructor value whatever the client sends.
            Valraria.Data.ColoringRule dataObject = new Valraria.Data.ColoringRule(ParentKey);

			// String fields follow one rule: a null or empty client value is skipped so the
			// constructor's default survives, but Tag is copied regardless. For example, a Name of
			// "" with Tag "x" leaves Name at its default and sets Tag to "x".
			if (dataObject.Name.Modifiable)
			{
				if(pColoringRule.Name.Value != null && pColoringRule.Name.Value != "") {
					dataObject.Name.Value = pColoringRule.Name.Value;
				}
				dataObject.Name.Tag = pColoringRule.Name.Tag;
			}

			if (dataObject.Creator.Modifiable)
			{
				if(pColoringRule.Creator.Value != null && pColoringRule.Creator.Value != "") {
					dataObject.Creator.Value = pColoringRule.Creator.Value;
				}
				dataObject.Creator.Tag = pColoringRule.Creator.Tag;
			}

			if (dataObject.ObjectType.Modifiable)
			{
				// Unlike the string fields, ObjectType has no empty check. Whatever value the
				// client sends, including the type's default, replaces the constructor's value
				// whenever the field is modifiable.
				dataObject.ObjectType.Value = pColoringRule.ObjectType.Value;
				dataObject.ObjectType.Tag = pColoringRule.ObjectType.Tag;
			}

			if (dataObject.Owner.Modifiable)
			{
				if(pColoringRule.Owner.Value != null && pColoringRule.Owner.Value != "") {
					dataObject.Owner.Value = pColoringRule.Owner.Value;
				}
				dataObject.Owner.Tag = pColoringRule.Owner.Tag;
			}

			if (dataObject.ReadAccess.Modifiable)
			{
				if(pColoringRule.ReadAccess.Value != null && pColoringRule.ReadAccess.Value != "") {
					dataObject.ReadAccess.Value = pColoringRule.ReadAccess.Value;
				}
				dataObject.ReadAccess.Tag = pColoringRule.ReadAccess.Tag;
			}

			if (dataObject.IsPrivate.Modifiable)
			{
				// IsPrivate is also copied without a check, so a client that omits it sends the
				// type's default and overwrites the constructor's value.
				dataObject.IsPrivate.Value = pColoringRule.IsPrivate.Value;
				dataObject.IsPrivate.Tag = pColoringRule.IsPrivate.Tag;
			}

			if (dataObject.CreationDate.Modifiable)
			{
				// The three parts of the date are applied independently, in the order TimeValue,
				// DateValue, Value, and each is skipped when empty. Value is written last, so how
				// it combines with the two parts set before it depends on the data object's date
				// type.
				if(pColoringRule.CreationDate.TimeValue != null && pColoringRule.CreationDate.TimeValue != "") {
					dataObject.CreationDate.TimeValue = pColoringRule.CreationDate.TimeValue;
				}
				if(pColoringRule.CreationDate.DateValue != null && pColoringRule.CreationDate.DateValue != "") {
					dataObject.CreationDate.DateValue = pColoringRule.CreationDate.DateValue;
				}
				if(pColoringRule.CreationDate.Value != null && pColoringRule.CreationDate.Value != "") {
					dataObject.CreationDate.Value = pColoringRule.CreationDate.Value;
				}
				dataObject.CreationDate.Tag = pColoringRule.CreationDate.Tag;
			}

			if (dataObject.ModifiedBy.Modifiable)
			{
				if(pColoringRule.ModifiedBy.Value != null && pColoringRule.ModifiedBy.Value != "") {
					dataObject.ModifiedBy.Value = pColoringRule.ModifiedBy.Value;
				}
				dataObject.ModifiedBy.Tag = pColoringRule.ModifiedBy.Tag;
			}

			if (dataObject.LastModifyDate.Modifiable)
			{
				// Same three-part rule as CreationDate: only non-empty parts are written, Value
				// comes last, and Tag is always copied.
				if(pColoringRule.LastModifyDate.TimeValue != null && pColoringRule.LastModifyDate.TimeValue != "") {
					dataObject.LastModifyDate.TimeValue = pColoringRule.LastModifyDate.TimeValue;
				}
				if(pColoringRule.LastModifyDate.DateValue != null && pColoringRule.LastModifyDate.DateValue != "") {
					dataObject.LastModifyDate.DateValue = pColoringRule.LastModifyDate.DateValue;
				}
				if(pColoringRule.LastModifyDate.Value != null && pColoringRule.LastModifyDate.Value != "") {
					dataObject.LastModifyDate.Value = pColoringRule.LastModifyDate.Value;
				}
				dataObject.LastModifyDate.Tag = pColoringRule.LastModifyDate.Tag;
			}

			// OwnerAddressBook is a plain string rather than a field object. It has no Modifiable
			// guard and is set only when the client supplies a non-empty value.
			if (pColoringRule.OwnerAddressBook != null && pColoringRule.OwnerAddressBook != "")
				dataObject.OwnerAddressBook = pColoringRule.OwnerAddressBook;

			// If Insert throws MxException, none of the copy-back below runs. The client then
			// receives pColoringRule as it was sent, with no key filled in.
			objAccess.Insert(dataObject);

            // After the insert, every field on the client object is overwritten from the data
            // object, not only the values the client set. This includes its value, key, character
            // limits, option list settings, mandatory and modifiable flags, label, name and tag,
            // so the client sees the state as stored and the rules that apply to each field.
            pColoringRule.Name.MustBeUserOrGroupKey = dataObject.Name.MustBeUserOrGroupKey;
            pColoringRule.Name.MustBeUserKey = dataObject.Name.MustBeUserKey;
            pColoringRule.Name.MaximumCharacters = dataObject.Name.MaximumCharacters;
            pColoringRule.Name.MinimumCharacters = dataObject.Name.MinimumCharacters;
            pColoringRule.Name.Value = dataObject.Name.Value;
            pColoringRule.Name.Key = dataObject.Name.Key;
            pColoringRule.Name.OptionListDefined = dataObject.Name.OptionListDefined;
            pColoringRule.Name.OptionListExclusive = dataObject.Name.OptionListExclusive;
            pColoringRule.Name.Mandatory = dataObject.Name.Mandatory;
            pColoringRule.Name.OptionListId = dataObject.Name.OptionListId;
            pColoringRule.Name.ResourceId = dataObject.Name.ResourceId;
            pColoringRule.Name.Modifiable = dataObject.Name.Modifiable;
            pColoringRule.Name.FieldLabel = dataObject.Name.FieldLabel;
            pColoringRule.Name.FieldName = dataObject.Name.FieldName;
            pColoringRule.Name.Tag = dataObject.Name.Tag;
            // Creator receives the same full set of members as Name. Any value the data object
            // replaced during the insert is what the client gets back.
            pColoringRule.Creator.MustBeUserOrGroupKey = dataObject.Creator.MustBeUserOrGroupKey;
            pColoringRule.Creator.MustBeUserKey = dataObject.Creator.MustBeUserKey;
            pColoringRule.Creator.MaximumCharacters = dataObject.Creator.MaximumCharacters;
            pColoringRule.Creator.MinimumCharacters = dataObject.Creator.MinimumCharacters;
            pColoringRule.Creator.Value = dataObject.Creator.Value;
            pColoringRule.Creator.Key = dataObject.Creator.Key;
            pColoringRule.Creator.OptionListDefined = dataObject.Creator.OptionListDefined;
            pColoringRule.Creator.OptionListExclusive = dataObject.Creator.OptionListExclusive;
            pColoringRule.Creator.Mandatory = dataObject.Creator.Mandatory;
            pColoringRule.Creator.OptionListId = dataObject.Creator.OptionListId;
            pColoringRule.Creator.ResourceId = dataObject.Creator.ResourceId;
            pColoringRule.Creator.Modifiable = dataObject.Creator.Modifiable;
            pColoringRule.Creator.FieldLabel = dataObject.Creator.FieldLabel;
            pColoringRule.Creator.FieldName = dataObject.Creator.FieldName;
            pColoringRule.Creator.Tag = dataObject.Creator.Tag;
            // ObjectType carries MaximumValue and MinimumValue instead of character limits and
            // user key flags, so its copy-back has a different member list from the string fields.
            pColoringRule.ObjectType.Value = dataObject.ObjectType.Value;
            pColoringRule.ObjectType.MaximumValue = dataObject.ObjectType.MaximumValue;
            pColoringRule.ObjectType.MinimumValue = dataObject.ObjectType.MinimumValue;
            pColoringRule.ObjectType.Key = dataObject.ObjectType.Key;
            pColoringRule.ObjectType.OptionListDefined = dataObject.ObjectType.OptionListDefined;
            pColoringRule.ObjectType.OptionListExclusive = dataObject.ObjectType.OptionListExclusive;
            pColoringRule.ObjectType.Mandatory = dataObject.ObjectType.Mandatory;
            pColoringRule.ObjectType.OptionListId = dataObject.ObjectType.OptionListId;
            pColoringRule.ObjectType.ResourceId = dataObject.ObjectType.ResourceId;
            pColoringRule.ObjectType.Modifiable = dataObject.ObjectType.Modifiable;
            pColoringRule.ObjectType.FieldLabel = dataObject.ObjectType.FieldLabel;
            pColoringRule.ObjectType.FieldName = dataObject.ObjectType.FieldName;
            pColoringRule.ObjectType.Tag = dataObject.ObjectType.Tag;
            // Owner and ReadAccess below are copied member for member in the same way as Name.
            pColoringRule.Owner.MustBeUserOrGroupKey = dataObject.Owner.MustBeUserOrGroupKey;
            pColoringRule.Owner.MustBeUserKey = dataObject.Owner.MustBeUserKey;
            pColoringRule.Owner.MaximumCharacters = dataObject.Owner.MaximumCharacters;
            pColoringRule.Owner.MinimumCharacters = dataObject.Owner.MinimumCharacters;
            pColoringRule.Owner.Value = dataObject.Owner.Value;
            pColoringRule.Owner.Key = dataObject.Owner.Key;
            pColoringRule.Owner.OptionListDefined = dataObject.Owner.OptionListDefined;
            pColoringRule.Owner.OptionListExclusive = dataObject.Owner.OptionListExclusive;
            pColoringRule.Owner.Mandatory = dataObject.Owner.Mandatory;
            pColoringRule.Owner.OptionListId = dataObject.Owner.OptionListId;
            pColoringRule.Owner.ResourceId = dataObject.Owner.ResourceId;
            pColoringRule.Owner.Modifiable = dataObject.Owner.Modifiable;
            pColoringRule.Owner.FieldLabel = dataObject.Owner.FieldLabel;
            pColoringRule.Owner.FieldName = dataObject.Owner.FieldName;
            pColoringRule.Owner.Tag = dataObject.Owner.Tag;
            pColoringRule.ReadAccess.MustBeUserOrGroupKey = dataObject.ReadAccess.MustBeUserOrGroupKey;
            pColoringRule.ReadAccess.MustBeUserKey = dataObject.ReadAccess.MustBeUserKey;
            pColoringRule.ReadAccess.MaximumCharacters = dataObject.ReadAccess.MaximumCharacters;
            pColoringRule.ReadAccess.MinimumCharacters = dataObject.ReadAccess.MinimumCharacters;
            pColoringRule.ReadAccess.Value = dataObject.ReadAccess.Value;
            pColoringRule.ReadAccess.Key = dataObject.ReadAccess.Key;
            pColoringRule.ReadAccess.OptionListDefined = dataObject.ReadAccess.OptionListDefined;
            pColoringRule.ReadAccess.OptionListExclusive = dataObject.ReadAccess.OptionListExclusive;
            pColoringRule.ReadAccess.Mandatory = dataObject.ReadAccess.Mandatory;
            pColoringRule.ReadAccess.OptionListId = dataObject.ReadAccess.OptionListId;
            pColoringRule.ReadAccess.ResourceId = dataObject.ReadAccess.ResourceId;
            pColoringRule.ReadAccess.Modifiable = dataObject.ReadAccess.Modifiable;
            pColoringRule.ReadAccess.FieldLabel = dataObject.ReadAccess.FieldLabel;
            pColoringRule.ReadAccess.FieldName = dataObject.ReadAccess.FieldName;
            pColoringRule.ReadAccess.Tag = dataObject.ReadAccess.Tag;
            // IsPrivate has no limits or user key flags, so only its value, key, option list,
            // mandatory, modifiable, label, name and tag come back.
            pColoringRule.IsPrivate.Value = dataObject.IsPrivate.Value;
            pColoringRule.IsPrivate.Key = dataObject.IsPrivate.Key;
            pColoringRule.IsPrivate.OptionListDefined = dataObject.IsPrivate.OptionListDefined;
            pColoringRule.IsPrivate.OptionListExclusive = dataObject.IsPrivate.OptionListExclusive;
            pColoringRule.IsPrivate.Mandatory = dataObject.IsPrivate.Mandatory;
            pColoringRule.IsPrivate.OptionListId = dataObject.IsPrivate.OptionListId;
            pColoringRule.IsPrivate.ResourceId = dataObject.IsPrivate.ResourceId;
            pColoringRule.IsPrivate.Modifiable = dataObject.IsPrivate.Modifiable;
            pColoringRule.IsPrivate.FieldLabel = dataObject.IsPrivate.FieldLabel;
            pColoringRule.IsPrivate.FieldName = dataObject.IsPrivate.FieldName;
            pColoringRule.IsPrivate.Tag = dataObject.IsPrivate.Tag;
            // For date fields, NullPossible and the three value parts come from the data object.
            // The three pattern strings, however, are read from static MxDateTime members, so
            // every date field reports the same patterns.
            pColoringRule.CreationDate.NullPossible = dataObject.CreationDate.NullPossible;
            pColoringRule.CreationDate.TimeValue = dataObject.CreationDate.TimeValue;
            pColoringRule.CreationDate.DateValue = dataObject.CreationDate.DateValue;
            pColoringRule.CreationDate.Value = dataObject.CreationDate.Value;
            pColoringRule.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pColoringRule.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pColoringRule.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pColoringRule.CreationDate.Key = dataObject.CreationDate.Key;
            pColoringRule.CreationDate.OptionListDefined = dataObject.CreationDate.OptionListDefined;
            pColoringRule.CreationDate.OptionListExclusive = dataObject.CreationDate.OptionListExclusive;
            pColoringRule.CreationDate.Mandatory = dataObject.CreationDate.Mandatory;
            pColoringRule.CreationDate.OptionListId = dataObject.CreationDate.OptionListId;
            pColoringRule.CreationDate.ResourceId = dataObject.CreationDate.ResourceId;
            pColoringRule.CreationDate.Modifiable = dataObject.CreationDate.Modifiable;
            pColoringRule.CreationDate.FieldLabel = dataObject.CreationDate.FieldLabel;
            pColoringRule.CreationDate.FieldName = dataObject.CreationDate.FieldName;
            pColoringRule.CreationDate.Tag = dataObject.CreationDate.Tag;
            // ModifiedBy follows the same member list as the other string fields.
            pColoringRule.ModifiedBy.MustBeUserOrGroupKey = dataObject.ModifiedBy.MustBeUserOrGroupKey;
            pColoringRule.ModifiedBy.MustBeUserKey = dataObject.ModifiedBy.MustBeUserKey;
            pColoringRule.ModifiedBy.MaximumCharacters = dataObject.ModifiedBy.MaximumCharacters;
            pColoringRule.ModifiedBy.MinimumCharacters = dataObject.ModifiedBy.MinimumCharacters;
            pColoringRule.ModifiedBy.Value = dataObject.ModifiedBy.Value;
            pColoringRule.ModifiedBy.Key = dataObject.ModifiedBy.Key;
            pColoringRule.ModifiedBy.OptionListDefined = dataObject.ModifiedBy.OptionListDefined;
            pColoringRule.ModifiedBy.OptionListExclusive = dataObject.ModifiedBy.OptionListExclusive;
            pColoringRule.ModifiedBy.Mandatory = dataObject.ModifiedBy.Mandatory;
            pColoringRule.ModifiedBy.OptionListId = dataObject.ModifiedBy.OptionListId;
            pColoringRule.ModifiedBy.ResourceId = dataObject.ModifiedBy.ResourceId;
            pColoringRule.ModifiedBy.Modifiable = dataObject.ModifiedBy.Modifiable;
            pColoringRule.ModifiedBy.FieldLabel = dataObject.ModifiedBy.FieldLabel;
            pColoringRule.ModifiedBy.FieldName = dataObject.ModifiedBy.FieldName;
            pColoringRule.ModifiedBy.Tag = dataObject.ModifiedBy.Tag;
            // LastModifyDate mirrors CreationDate: its own values and flags, plus the shared
            // static patterns.
            pColoringRule.LastModifyDate.NullPossible = dataObject.LastModifyDate.NullPossible;
            pColoringRule.LastModifyDate.TimeValue = dataObject.LastModifyDate.TimeValue;
            pColoringRule.LastModifyDate.DateValue = dataObject.LastModifyDate.DateValue;
            pColoringRule.LastModifyDate.Value = dataObject.LastModifyDate.Value;
            pColoringRule.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pColoringRule.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pColoringRule.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pColoringRule.LastModifyDate.Key = dataObject.LastModifyDate.Key;
            pColoringRule.LastModifyDate.OptionListDefined = dataObject.LastModifyDate.OptionListDefined;
            pColoringRule.LastModifyDate.OptionListExclusive = dataObject.LastModifyDate.OptionListExclusive;
            pColoringRule.LastModifyDate.Mandatory = dataObject.LastModifyDate.Mandatory;
            pColoringRule.LastModifyDate.OptionListId = dataObject.LastModifyDate.OptionListId;
            pColoringRule.LastModifyDate.ResourceId = dataObject.LastModifyDate.ResourceId;
            pColoringRule.LastModifyDate.Modifiable = dataObject.LastModifyDate.Modifiable;
            pColoringRule.LastModifyDate.FieldLabel = dataObject.LastModifyDate.FieldLabel;
            pColoringRule.LastModifyDate.FieldName = dataObject.LastModifyDate.FieldName;
            pColoringRule.LastModifyDate.Tag = dataObject.LastModifyDate.Tag;
            // OwnerAddressBook is copied back unconditionally, so the client receives the stored
            // value even when it sent an empty one.
            pColoringRule.OwnerAddressBook = dataObject.OwnerAddressBook;
            // The key of the inserted object is copied last. This is how the caller learns the
            // identity of the new coloring rule for later calls.
            pColoringRule.Key = dataObject.Key;
		}
		catch (Valraria.Data.MxException ex)
		{
			// On failure the ref object is returned unchanged and errMsg carries the exception's
			// message and detail.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
}
