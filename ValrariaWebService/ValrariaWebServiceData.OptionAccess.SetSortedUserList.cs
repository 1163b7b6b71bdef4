/*
 * Exposes several data-layer operations as ASP.NET SOAP web methods on a partial web service
 * class, and every method follows the same sequence. It gets the address book master, creates an
 * access object for the caller's login string, turns off field-label population, makes one call,
 * and passes any result back through a ref parameter. An MxException becomes a false return value
 * plus an ErrorMessage holding the exception's detail and message. Any other exception type is not
 * caught here and goes on to the web service runtime. The config setting method also copies a
 * data-layer record field by field into the service's own ConfigSetting type before returning it.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.WebService.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Passes a sorted user list, typed only as object, to the option access layer unchanged. No
	/// data comes back, so a true result with a null errMsg means the call finished without raising
	/// an MxException.
	/// </summary>
	[WebMethod]	
	public bool OptionAccessSetSortedUserList(string sLoginString, object pSortedUserList, out ErrorMessage errMsg)
	{
		// Despite its name, this is the success flag rather than a payload. It starts true and is
		// set false only in the catch block.
		bool ReturnValue = true;
		// errMsg is an out parameter, so it must be assigned on every path. Null here tells the
		// caller that no error was recorded.
		errMsg = null;
		try
		{	
			// The master is fetched and a new access object is built from the login string on each
			// request, so this method keeps no access object between calls.
			Valraria.Data.AddressBookMaster oObject = GetAddressBookMaster();
			Valraria.Data.OptionAccess OutputVar = oObject.CreateOptionAccess(sLoginString);
			// Switched off before the operation call; every method in this class does the same
			// thing just before its call.
			OutputVar.PopulateFieldLabels = false;
			OutputVar.SetSortedUserList(pSortedUserList);
		}
		catch(Valraria.Data.MxException exp)
		{
			// Only MxException is turned into a reported failure, copying its ErrorDetail and
			// ErrorMessage into a new ErrorMessage. The exception itself goes no further.
			ReturnValue = false; 
			errMsg = new ErrorMessage();
			errMsg.Detail = exp.ErrorDetail;
			errMsg.Message = exp.ErrorMessage;
		}
		return ReturnValue;
	}
	/// <summary>
	/// Looks up one config setting by application, task, key and sub-key codes and returns a
	/// field-by-field copy through the ref parameter. If an MxException is thrown by the lookup,
	/// ReturnValue keeps whatever the caller passed in. If it is thrown during the copy,
	/// ReturnValue already points at a new, partly filled object.
	/// </summary>
	[WebMethod]	
	public bool ConfigSettingAccessGetConfigSetting(string sLoginString, string appCode, string taskCode, string keyCode, string subKeyCode, ref ConfigSetting ReturnValue, out ErrorMessage errMsg)
	{
		// The call's success flag, kept separate from the ref parameter that carries the setting
		// itself.
		bool ret = true;
		errMsg = null;
		try
		{	
			Valraria.Data.AddressBookMaster oObject = GetAddressBookMaster();
			Valraria.Data.ConfigSettingAccess OutputVar = oObject.CreateConfigSettingAccess(sLoginString);
			OutputVar.PopulateFieldLabels = false;
			// The four codes are passed through unchanged. A null result would make the first copy
			// line below throw a NullReferenceException, and the catch block does not handle that
			// type.
			Valraria.Data.ConfigSetting objConfigSetting = OutputVar.GetConfigSetting(appCode, taskCode, keyCode, subKeyCode);
			// Replaces the caller's object with a new one. The nested field objects such as
			// RecordId are written to directly, so the copy depends on the ConfigSetting
			// constructor having already created them.
			ReturnValue = new ConfigSetting();
			// RecordId has the numeric shape: Value with MaximumValue and MinimumValue bounds,
			// followed by the common metadata of key, option-list flags, mandatory, option list
			// and resource ids, modifiable, label, name and tag.
			ReturnValue.RecordId.Value = objConfigSetting.RecordId.Value;
			ReturnValue.RecordId.MaximumValue = objConfigSetting.RecordId.MaximumValue;
			ReturnValue.RecordId.MinimumValue = objConfigSetting.RecordId.MinimumValue;
			ReturnValue.RecordId.Key = objConfigSetting.RecordId.Key;
			ReturnValue.RecordId.OptionListDefined = objConfigSetting.RecordId.OptionListDefined;
			ReturnValue.RecordId.OptionListExclusive = objConfigSetting.RecordId.OptionListExclusive;
			ReturnValue.RecordId.Mandatory = objConfigSetting.RecordId.Mandatory;
			ReturnValue.RecordId.OptionListId = objConfigSetting.RecordId.OptionListId;
			ReturnValue.RecordId.ResourceId = objConfigSetting.RecordId.ResourceId;
			ReturnValue.RecordId.Modifiable = objConfigSetting.RecordId.Modifiable;
			ReturnValue.RecordId.FieldLabel = objConfigSetting.RecordId.FieldLabel;
			ReturnValue.RecordId.FieldName = objConfigSetting.RecordId.FieldName;
			ReturnValue.RecordId.Tag = objConfigSetting.RecordId.Tag;
			// ApplicationCode has the string shape: user-or-group and user key constraints plus
			// maximum and minimum character counts, followed by the same common metadata as the
			// numeric fields.
			ReturnValue.ApplicationCode.MustBeUserOrGroupKey = objConfigSetting.ApplicationCode.MustBeUserOrGroupKey;
			ReturnValue.ApplicationCode.MustBeUserKey = objConfigSetting.ApplicationCode.MustBeUserKey;
			ReturnValue.ApplicationCode.MaximumCharacters = objConfigSetting.ApplicationCode.MaximumCharacters;
			ReturnValue.ApplicationCode.MinimumCharacters = objConfigSetting.ApplicationCode.MinimumCharacters;
			ReturnValue.ApplicationCode.Value = objConfigSetting.ApplicationCode.Value;
			ReturnValue.ApplicationCode.Key = objConfigSetting.ApplicationCode.Key;
			ReturnValue.ApplicationCode.OptionListDefined = objConfigSetting.ApplicationCode.OptionListDefined;
			ReturnValue.ApplicationCode.OptionListExclusive = objConfigSetting.ApplicationCode.OptionListExclusive;
			ReturnValue.ApplicationCode.Mandatory = objConfigSetting.ApplicationCode.Mandatory;
			ReturnValue.ApplicationCode.OptionListId = objConfigSetting.ApplicationCode.OptionListId;
			ReturnValue.ApplicationCode.ResourceId = objConfigSetting.ApplicationCode.ResourceId;
			ReturnValue.ApplicationCode.Modifiable = objConfigSetting.ApplicationCode.Modifiable;
			ReturnValue.ApplicationCode.FieldLabel = objConfigSetting.ApplicationCode.FieldLabel;
			ReturnValue.ApplicationCode.FieldName = objConfigSetting.ApplicationCode.FieldName;
			ReturnValue.ApplicationCode.Tag = objConfigSetting.ApplicationCode.Tag;
			// TaskCode is copied with the same string shape and member order as ApplicationCode.
			ReturnValue.TaskCode.MustBeUserOrGroupKey = objConfigSetting.TaskCode.MustBeUserOrGroupKey;
			ReturnValue.TaskCode.MustBeUserKey = objConfigSetting.TaskCode.MustBeUserKey;
			ReturnValue.TaskCode.MaximumCharacters = objConfigSetting.TaskCode.MaximumCharacters;
			ReturnValue.TaskCode.MinimumCharacters = objConfigSetting.TaskCode.MinimumCharacters;
			ReturnValue.TaskCode.Value = objConfigSetting.TaskCode.Value;
			ReturnValue.TaskCode.Key = objConfigSetting.TaskCode.Key;
			ReturnValue.TaskCode.OptionListDefined = objConfigSetting.TaskCode.OptionListDefined;
			ReturnValue.TaskCode.OptionListExclusive = objConfigSetting.TaskCode.OptionListExclusive;
			ReturnValue.TaskCode.Mandatory = objConfigSetting.TaskCode.Mandatory;
			ReturnValue.TaskCode.OptionListId = objConfigSetting.TaskCode.OptionListId;
			ReturnValue.TaskCode.ResourceId = objConfigSetting.TaskCode.ResourceId;
			ReturnValue.TaskCode.Modifiable = objConfigSetting.TaskCode.Modifiable;
			ReturnValue.TaskCode.FieldLabel = objConfigSetting.TaskCode.FieldLabel;
			ReturnValue.TaskCode.FieldName = objConfigSetting.TaskCode.FieldName;
			ReturnValue.TaskCode.Tag = objConfigSetting.TaskCode.Tag;
			// KeyCode is copied with the same string shape as the other code fields.
			ReturnValue.KeyCode.MustBeUserOrGroupKey = objConfigSetting.KeyCode.MustBeUserOrGroupKey;
			ReturnValue.KeyCode.MustBeUserKey = objConfigSetting.KeyCode.MustBeUserKey;
			ReturnValue.KeyCode.MaximumCharacters = objConfigSetting.KeyCode.MaximumCharacters;
			ReturnValue.KeyCode.MinimumCharacters = objConfigSetting.KeyCode.MinimumCharacters;
			ReturnValue.KeyCode.Value = objConfigSetting.KeyCode.Value;
			ReturnValue.KeyCode.Key = objConfigSetting.KeyCode.Key;
			ReturnValue.KeyCode.OptionListDefined = objConfigSetting.KeyCode.OptionListDefined;
			ReturnValue.KeyCode.OptionListExclusive = objConfigSetting.KeyCode.OptionListExclusive;
			ReturnValue.KeyCode.Mandatory = objConfigSetting.KeyCode.Mandatory;
			ReturnValue.KeyCode.OptionListId = objConfigSetting.KeyCode.OptionListId;
			ReturnValue.KeyCode.ResourceId = objConfigSetting.KeyCode.ResourceId;
			ReturnValue.KeyCode.Modifiable = objConfigSetting.KeyCode.Modifiable;
			ReturnValue.KeyCode.FieldLabel = objConfigSetting.KeyCode.FieldLabel;
			ReturnValue.KeyCode.FieldName = objConfigSetting.KeyCode.FieldName;
			ReturnValue.KeyCode.Tag = objConfigSetting.KeyCode.Tag;
			// SubKeyCode follows the same string shape. A member added to the string field type
			// would need a line in each of these groups, or it would be left at its default in the
			// copy.
			ReturnValue.SubKeyCode.MustBeUserOrGroupKey = objConfigSetting.SubKeyCode.MustBeUserOrGroupKey;
			ReturnValue.SubKeyCode.MustBeUserKey = objConfigSetting.SubKeyCode.MustBeUserKey;
			ReturnValue.SubKeyCode.MaximumCharacters = objConfigSetting.SubKeyCode.MaximumCharacters;
			ReturnValue.SubKeyCode.MinimumCharacters = objConfigSetting.SubKeyCode.MinimumCharacters;
			ReturnValue.SubKeyCode.Value = objConfigSetting.SubKeyCode.Value;
			ReturnValue.SubKeyCode.Key = objConfigSetting.SubKeyCode.Key;
			ReturnValue.SubKeyCode.OptionListDefined = objConfigSetting.SubKeyCode.OptionListDefined;
			ReturnValue.SubKeyCode.OptionListExclusive = objConfigSetting.SubKeyCode.OptionListExclusive;
			ReturnValue.SubKeyCode.Mandatory = objConfigSetting.SubKeyCode.Mandatory;
			ReturnValue.SubKeyCode.OptionListId = objConfigSetting.SubKeyCode.OptionListId;
			ReturnValue.SubKeyCode.ResourceId = objConfigSetting.SubKeyCode.ResourceId;
			ReturnValue.SubKeyCode.Modifiable = objConfigSetting.SubKeyCode.Modifiable;
			ReturnValue.SubKeyCode.FieldLabel = objConfigSetting.SubKeyCode.FieldLabel;
			ReturnValue.SubKeyCode.FieldName = objConfigSetting.SubKeyCode.FieldName;
			ReturnValue.SubKeyCode.Tag = objConfigSetting.SubKeyCode.Tag;
			// KeyName is copied with the string shape.
			ReturnValue.KeyName.MustBeUserOrGroupKey = objConfigSetting.KeyName.MustBeUserOrGroupKey;
			ReturnValue.KeyName.MustBeUserKey = objConfigSetting.KeyName.MustBeUserKey;
			ReturnValue.KeyName.MaximumCharacters = objConfigSetting.KeyName.MaximumCharacters;
			ReturnValue.KeyName.MinimumCharacters = objConfigSetting.KeyName.MinimumCharacters;
			ReturnValue.KeyName.Value = objConfigSetting.KeyName.Value;
			ReturnValue.KeyName.Key = objConfigSetting.KeyName.Key;
			ReturnValue.KeyName.OptionListDefined = objConfigSetting.KeyName.OptionListDefined;
			ReturnValue.KeyName.OptionListExclusive = objConfigSetting.KeyName.OptionListExclusive;
			ReturnValue.KeyName.Mandatory = objConfigSetting.KeyName.Mandatory;
			ReturnValue.KeyName.OptionListId = objConfigSetting.KeyName.OptionListId;
			ReturnValue.KeyName.ResourceId = objConfigSetting.KeyName.ResourceId;
			ReturnValue.KeyName.Modifiable = objConfigSetting.KeyName.Modifiable;
			ReturnValue.KeyName.FieldLabel = objConfigSetting.KeyName.FieldLabel;
			ReturnValue.KeyName.FieldName = objConfigSetting.KeyName.FieldName;
			ReturnValue.KeyName.Tag = objConfigSetting.KeyName.Tag;
			// KeyDescription is copied with the string shape.
			ReturnValue.KeyDescription.MustBeUserOrGroupKey = objConfigSetting.KeyDescription.MustBeUserOrGroupKey;
			ReturnValue.KeyDescription.MustBeUserKey = objConfigSetting.KeyDescription.MustBeUserKey;
			ReturnValue.KeyDescription.MaximumCharacters = objConfigSetting.KeyDescription.MaximumCharacters;
			ReturnValue.KeyDescription.MinimumCharacters = objConfigSetting.KeyDescription.MinimumCharacters;
			ReturnValue.KeyDescription.Value = objConfigSetting.KeyDescription.Value;
			ReturnValue.KeyDescription.Key = objConfigSetting.KeyDescription.Key;
			ReturnValue.KeyDescription.OptionListDefined = objConfigSetting.KeyDescription.OptionListDefined;
			ReturnValue.KeyDescription.OptionListExclusive = objConfigSetting.KeyDescription.OptionListExclusive;
			ReturnValue.KeyDescription.Mandatory = objConfigSetting.KeyDescription.Mandatory;
			ReturnValue.KeyDescription.OptionListId = objConfigSetting.KeyDescription.OptionListId;
			ReturnValue.KeyDescription.ResourceId = objConfigSetting.KeyDescription.ResourceId;
			ReturnValue.KeyDescription.Modifiable = objConfigSetting.KeyDescription.Modifiable;
			ReturnValue.KeyDescription.FieldLabel = objConfigSetting.KeyDescription.FieldLabel;
			ReturnValue.KeyDescription.FieldName = objConfigSetting.KeyDescription.FieldName;
			ReturnValue.KeyDescription.Tag = objConfigSetting.KeyDescription.Tag;
			// Flag is copied with the numeric shape, in the same order as RecordId and
			// IntegerValue.
			ReturnValue.Flag.Value = objConfigSetting.Flag.Value;
			ReturnValue.Flag.MaximumValue = objConfigSetting.Flag.MaximumValue;
			ReturnValue.Flag.MinimumValue = objConfigSetting.Flag.MinimumValue;
			ReturnValue.Flag.Key = objConfigSetting.Flag.Key;
			ReturnValue.Flag.OptionListDefined = objConfigSetting.Flag.OptionListDefined;
			ReturnValue.Flag.OptionListExclusive = objConfigSetting.Flag.OptionListExclusive;
			ReturnValue.Flag.Mandatory = objConfigSetting.Flag.Mandatory;
			ReturnValue.Flag.OptionListId = objConfigSetting.Flag.OptionListId;
			ReturnValue.Flag.ResourceId = objConfigSetting.Flag.ResourceId;
			ReturnValue.Flag.Modifiable = objConfigSetting.Flag.Modifiable;
			ReturnValue.Flag.FieldLabel = objConfigSetting.Flag.FieldLabel;
			ReturnValue.Flag.FieldName = objConfigSetting.Flag.FieldName;
			ReturnValue.Flag.Tag = objConfigSetting.Flag.Tag;
			// CreationDate has the date-time shape: the NullPossible flag plus separate time, date
			// and combined values, then patterns and the common metadata.
			ReturnValue.CreationDate.NullPossible = objConfigSetting.CreationDate.NullPossible;
			ReturnValue.CreationDate.TimeValue = objConfigSetting.CreationDate.TimeValue;
			ReturnValue.CreationDate.DateValue = objConfigSetting.CreationDate.DateValue;
			ReturnValue.CreationDate.Value = objConfigSetting.CreationDate.Value;
			// The three pattern strings are read from static members of MxDateTime, not from the
			// record, so both date fields returned here always carry the same patterns.
			ReturnValue.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			ReturnValue.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			ReturnValue.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			ReturnValue.CreationDate.Key = objConfigSetting.CreationDate.Key;
			ReturnValue.CreationDate.OptionListDefined = objConfigSetting.CreationDate.OptionListDefined;
			ReturnValue.CreationDate.OptionListExclusive = objConfigSetting.CreationDate.OptionListExclusive;
			ReturnValue.CreationDate.Mandatory = objConfigSetting.CreationDate.Mandatory;
			ReturnValue.CreationDate.OptionListId = objConfigSetting.CreationDate.OptionListId;
			ReturnValue.CreationDate.ResourceId = objConfigSetting.CreationDate.ResourceId;
			ReturnValue.CreationDate.Modifiable = objConfigSetting.CreationDate.Modifiable;
			ReturnValue.CreationDate.FieldLabel = objConfigSetting.CreationDate.FieldLabel;
			ReturnValue.CreationDate.FieldName = objConfigSetting.CreationDate.FieldName;
			ReturnValue.CreationDate.Tag = objConfigSetting.CreationDate.Tag;
			// LastModifyDate is copied exactly like CreationDate, including the static patterns.
			ReturnValue.LastModifyDate.NullPossible = objConfigSetting.LastModifyDate.NullPossible;
			ReturnValue.LastModifyDate.TimeValue = objConfigSetting.LastModifyDate.TimeValue;
			ReturnValue.LastModifyDate.DateValue = objConfigSetting.LastModifyDate.DateValue;
			ReturnValue.LastModifyDate.Value = objConfigSetting.LastModifyDate.Value;
			ReturnValue.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			ReturnValue.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			ReturnValue.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			ReturnValue.LastModifyDate.Key = objConfigSetting.LastModifyDate.Key;
			ReturnValue.LastModifyDate.OptionListDefined = objConfigSetting.LastModifyDate.OptionListDefined;
			ReturnValue.LastModifyDate.OptionListExclusive = objConfigSetting.LastModifyDate.OptionListExclusive;
			ReturnValue.LastModifyDate.Mandatory = objConfigSetting.LastModifyDate.Mandatory;
			ReturnValue.LastModifyDate.OptionListId = objConfigSetting.LastModifyDate.OptionListId;
			ReturnValue.LastModifyDate.ResourceId = objConfigSetting.LastModifyDate.ResourceId;
			ReturnValue.LastModifyDate.Modifiable = objConfigSetting.LastModifyDate.Modifiable;
			ReturnValue.LastModifyDate.FieldLabel = objConfigSetting.LastModifyDate.FieldLabel;
			ReturnValue.LastModifyDate.FieldName = objConfigSetting.LastModifyDate.FieldName;
			ReturnValue.LastModifyDate.Tag = objConfigSetting.LastModifyDate.Tag;
			// IntegerValue is copied with the numeric shape.
			ReturnValue.IntegerValue.Value = objConfigSetting.IntegerValue.Value;
			ReturnValue.IntegerValue.MaximumValue = objConfigSetting.IntegerValue.MaximumValue;
			ReturnValue.IntegerValue.MinimumValue = objConfigSetting.IntegerValue.MinimumValue;
			ReturnValue.IntegerValue.Key = objConfigSetting.IntegerValue.Key;
			ReturnValue.IntegerValue.OptionListDefined = objConfigSetting.IntegerValue.OptionListDefined;
			ReturnValue.IntegerValue.OptionListExclusive = objConfigSetting.IntegerValue.OptionListExclusive;
			ReturnValue.IntegerValue.Mandatory = objConfigSetting.IntegerValue.Mandatory;
			ReturnValue.IntegerValue.OptionListId = objConfigSetting.IntegerValue.OptionListId;
			ReturnValue.IntegerValue.ResourceId = objConfigSetting.IntegerValue.ResourceId;
			ReturnValue.IntegerValue.Modifiable = objConfigSetting.IntegerValue.Modifiable;
			ReturnValue.IntegerValue.FieldLabel = objConfigSetting.IntegerValue.FieldLabel;
			ReturnValue.IntegerValue.FieldName = objConfigSetting.IntegerValue.FieldName;
			ReturnValue.IntegerValue.Tag = objConfigSetting.IntegerValue.Tag;
			// StringValue is copied with the string shape.
			ReturnValue.StringValue.MustBeUserOrGroupKey = objConfigSetting.StringValue.MustBeUserOrGroupKey;
			ReturnValue.StringValue.MustBeUserKey = objConfigSetting.StringValue.MustBeUserKey;
			ReturnValue.StringValue.MaximumCharacters = objConfigSetting.StringValue.MaximumCharacters;
			ReturnValue.StringValue.MinimumCharacters = objConfigSetting.StringValue.MinimumCharacters;
			ReturnValue.StringValue.Value = objConfigSetting.StringValue.Value;
			ReturnValue.StringValue.Key = objConfigSetting.StringValue.Key;
			ReturnValue.StringValue.OptionListDefined = objConfigSetting.StringValue.OptionListDefined;
			ReturnValue.StringValue.OptionListExclusive = objConfigSetting.StringValue.OptionListExclusive;
			ReturnValue.StringValue.Mandatory = objConfigSetting.StringValue.Mandatory;
			ReturnValue.StringValue.OptionListId = objConfigSetting.StringValue.OptionListId;
			ReturnValue.StringValue.ResourceId = objConfigSetting.StringValue.ResourceId;
			ReturnValue.StringValue.Modifiable = objConfigSetting.StringValue.Modifiable;
			ReturnValue.StringValue.FieldLabel = objConfigSetting.StringValue.FieldLabel;
			ReturnValue.StringValue.FieldName = objConfigSetting.StringValue.FieldName;
			ReturnValue.StringValue.Tag = objConfigSetting.StringValue.Tag;
			// OwnerAddressBook and the record's own Key are assigned directly, outside any
			// per-field group.
			ReturnValue.OwnerAddressBook = objConfigSetting.OwnerAddressBook;
			ReturnValue.Key = objConfigSetting.Key;
		}
		catch(Valraria.Data.MxException exp)
		{
			// Reached only on MxException. The ref parameter may already hold a new, partly copied
			// object, so callers should check the returned flag before using it.
			ret = false; 
			errMsg = new ErrorMessage();
			errMsg.Detail = exp.ErrorDetail;
			errMsg.Message = exp.ErrorMessage;
		}
		return ret;
	}
	/// <summary>
	/// Resolves a display name for userId and returns it through the ref string.
	/// </summary>
	[WebMethod]	
	public bool ResourceAccessGetUserDisplayNameById(string sLoginString, string userId, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// The call's success flag. The display name travels only in the ref parameter.
		bool ret = true;
		errMsg = null;
		try
		{	
			Valraria.Data.AddressBookMaster oObject = GetAddressBookMaster();
			Valraria.Data.ResourceAccess OutputVar = oObject.CreateResourceAccess(sLoginString);
			OutputVar.PopulateFieldLabels = false;
			// The assignment runs only after the lookup returns. If the lookup throws, the
			// caller's original string is left unchanged in ReturnValue.
			ReturnValue = OutputVar.GetUserDisplayNameById(userId);
		}
		catch(Valraria.Data.MxException exp)
		{
			// Only the flag and error message change on failure. The ref string is not cleared.
			ret = false; 
			errMsg = new ErrorMessage();
			errMsg.Detail = exp.ErrorDetail;
			errMsg.Message = exp.ErrorMessage;
		}
		return ret;
	}
	/// <summary>
	/// Reports whether a customer notification template is defined for case assignment. The method
	/// uses two booleans: the return value says whether the call succeeded, and ReturnValue carries
	/// the answer.
	/// </summary>
	[WebMethod]	
	public bool CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseAssign(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		// This flag must be checked before ReturnValue is used. On failure, ReturnValue still
		// holds the value the caller sent, so a false answer and a failed call cannot be told
		// apart from it alone.
		bool ret = true;
		errMsg = null;
		try
		{	
			Valraria.Data.AddressBookMaster oObject = GetAddressBookMaster();
			Valraria.Data.CSCaseAccess OutputVar = oObject.CreateCSCaseAccess(sLoginString);
			OutputVar.PopulateFieldLabels = false;
			// The check takes no arguments beyond the login used to create the access object.
			ReturnValue = OutputVar.IsCustomerNotificationTemplateDefinedForCSCaseAssign();
		}
		catch(Valraria.Data.MxException exp)
		{
			// Marks the call as failed. The ref answer keeps its incoming value.
			ret = false; 
			errMsg = new ErrorMessage();
			errMsg.Detail = exp.ErrorDetail;
			errMsg.Message = exp.ErrorMessage;
		}
		return ret;
	}
	/// <summary>
	/// Gets the next quarter's start date from the column setup access object and returns it as a
	/// string. No parsing or formatting happens here, so the text reaches the client exactly as the
	/// data layer produced it.
	/// </summary>
	[WebMethod]	
	public bool ColumnSetupAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// The call's success flag. The date string travels in the ref parameter.
		bool ret = true;
		errMsg = null;
		try
		{	
			Valraria.Data.AddressBookMaster oObject = GetAddressBookMaster();
			Valraria.Data.ColumnSetupAccess OutputVar = oObject.CreateColumnSetupAccess(sLoginString);
			OutputVar.PopulateFieldLabels = false;
			// Assigned only when the call returns normally. An MxException leaves the caller's
			// string unchanged.
			ReturnValue = OutputVar.GetNextQuarterStartDate();
		}
		catch(Valraria.Data.MxException exp)
		{
			// Maps the MxException to a false return with its detail and message.
			ret = false; 
			errMsg = new ErrorMessage();
			errMsg.Detail = exp.ErrorDetail;
			errMsg.Message = exp.ErrorMessage;
		}
		return ret;
	}
	/// <summary>
	/// Gets the last quarter's end date from the option access object as a string. This mirrors the
	/// next-quarter method above but uses a different access type.
	/// </summary>
	[WebMethod]	
	public bool OptionAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// The call's success flag, separate from the ref date string.
		bool ret = true;
		errMsg = null;
		try
		{	
			Valraria.Data.AddressBookMaster oObject = GetAddressBookMaster();
			Valraria.Data.OptionAccess OutputVar = oObject.CreateOptionAccess(sLoginString);
			OutputVar.PopulateFieldLabels = false;
			// The string is passed through without parsing, and it is written only if the call
			// does not throw.
			ReturnValue = OutputVar.GetLastQuarterEndDate();
		}
		catch(Valraria.Data.MxException exp)
		{
			// Marks the failure. ReturnValue keeps whatever the caller passed in.
			ret = false; 
			errMsg = new ErrorMessage();
			errMsg.Detail = exp.ErrorDetail;
			errMsg.Message = exp.ErrorMessage;
		}
		return ret;
	}
}
